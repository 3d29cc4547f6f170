/*
 * Combo box of departments bound to the first table of the returned DataSet, showing the CodeName
 * column and using the GUID column as value.
 */
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

namespace ControlLibrary
{
	public class DepartmentComboBox : DataComboBox 
	{
		private System.ComponentModel.Container components = null;

		public DepartmentComboBox(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		
		public DepartmentComboBox()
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
            DataSet ds = new Business.DepartmentBusiness().GetDepartmentsList();
            this.DataSource = ds.Tables[0];
            this.DisplayMember = "CodeName";
			base.ValueMember="GUID";
            // Binding selects the first row, so clearing the selection and the text leaves no
            // department chosen after filling.
            SelectedItem = null;
            this.SelectedIndex = -1;
            this.Text = "";
		}		
	}
}
