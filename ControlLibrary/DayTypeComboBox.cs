/*
 * Combo box of day types: FillData binds the full business list, showing the name field and using
 * the GUID field as SelectedValue. Nothing is loaded until FillData is called.
 */
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

namespace ControlLibrary
{
	public class DayTypeComboBox : DataComboBox 
	{
		private System.ComponentModel.Container components = null;

		public DayTypeComboBox(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		
		public DayTypeComboBox()
		{
			///
			/// This call is required by the Windows.Forms Designer.
			///
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();			
		}

		public override void FillData()
		{
			// Each call builds a new business object and replaces the whole data source.
			base.DataSource=new Business.WorkingHierarchyBusiness.DayType().GetList();			
			base.DisplayMember=DataAccess.DbConst.Fields.FldName;
			base.ValueMember=DataAccess.DbConst.Fields.FldGUID;
			
		}
	}
}
