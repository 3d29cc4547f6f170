/*
 * Combo box of employees: FillData binds the list from the employee business class, showing the
 * name field and returning the GUID field as SelectedValue. Nothing is listed before FillData
 * runs.
 */
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
namespace ControlLibrary
{
	public class EmployeeComboBox : DataComboBox 
	{
		private System.ComponentModel.Container components = null;

		public EmployeeComboBox(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		
		public EmployeeComboBox()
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
			// Unlike the department box, no selection clearing follows, so whatever selection the
			// binding sets is kept.
			base.DataSource=new Business.EmployeeBusiness().GetList();			
			base.DisplayMember=DataAccess.DbConst.Fields.FldName;
			base.ValueMember=DataAccess.DbConst.Fields.FldGUID;
		}		 
	}
}
