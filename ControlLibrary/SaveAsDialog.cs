using System;
using System.Windows.Forms;
using System.Data;

namespace ControlLibrary
{
	/// <summary>
	/// Dialog asking for a name and a Latin name.
	/// </summary>
	public partial class SaveAsDialog : BaseForm
	{
		/// <summary>
		/// Set only when OK is clicked with a non-empty name; both start as empty strings.
		/// </summary>
		public string m_Name = "";
		public string m_LatinName = "";

		public SaveAsDialog()
		{			
			InitializeComponent();
		}

        public override void settopicId()
        {
            TopicId = "47";
        }

		private void OkBtn_Click(object sender, System.EventArgs e)
		{
            // On an empty name the handler returns before the fields are set, so they keep their
            // previous values and the dialog stays open.
            if (NameBox.Text == "")
            {
                MessageBox.Show(BaseForm.GetString("NameReq"));
                NameBox.Focus();
                return;
            }
			m_Name = NameBox.Text;
            m_LatinName = LatinNameBox.Text;
            DialogResult = DialogResult.OK;
		}
	}
}
