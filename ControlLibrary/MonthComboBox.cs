/*
 * Combo box of months: FillData binds the first table of the list returned for the argument 0L,
 * showing the name field and using the GUID field as value.
 */
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;


using Business;
namespace ControlLibrary
{
	public class MonthComboBox : DataComboBox 
	{
		private System.ComponentModel.Container components = null;
		public MonthComboBox(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		
		public MonthComboBox()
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
			// Each call replaces the data source with a fresh query result.
			base.DataSource=new Business.WorkingHierarchyBusiness.TMonth().GetList(0L).Tables[0];			
			base.DisplayMember=DataAccess.DbConst.Fields.FldName;
			base.ValueMember=DataAccess.DbConst.Fields.FldGUID;			
		}
		
	}
}
