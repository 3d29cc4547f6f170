/*
 * Base combo box whose four virtual fill methods do nothing here. Subclasses override the ones
 * they support, so calling a fill a subclass does not override leaves the items unchanged.
 */
using System.Windows.Forms;
using System.ComponentModel;
namespace ControlLibrary
{
	public class DataComboBox : ComboBox 
	{
		///
		/// Required for Windows.Forms Class Composition Designer support
		///
		public DataComboBox(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
		public DataComboBox()
		{
			InitializeComponent();
		}



		private void InitializeComponent()
		{	
		}
		public virtual void FillData()
		{
		}
		public virtual void FillDatahourly()
		{
		}
		public virtual void FillDatadaily()
		{
		}
        public virtual void FillDatadailyThatHaveMonthlyBalance()
        {
        }
	}
}
