/*
 * A modal dialog that asks for a design name, rejects a blank or whitespace-only entry with a
 * localized prompt, and otherwise writes the trimmed name onto the caller's node and inserts it
 * through AttendanceParamData.
 */
using System;
using System.Windows.Forms;

namespace ControlLibrary
{
	/// <summary>
	/// Names a new coupon design and stores it. OK with a name stores the design and sets the
	/// node's guidNode to its GUID; Cancel stores nothing and leaves guidNode as it is.
	/// </summary>
	public class NewDesign : BaseForm
	{
		private DataAccess.AttendanceParamData.CouponNode m_Node;

		private Label label1;
		private TextBox NameBox;
		private Button OkBtn;
		private Button CancelBtn;

		public NewDesign(DataAccess.AttendanceParamData.CouponNode node)
		{
			InitializeComponent();
			m_Node = node;
		}

		private void OkBtn_Click(object sender, System.EventArgs e)
		{
			if (NameBox.Text.Trim() == "")
			{
				MessageBox.Show(BaseForm.GetString("NameReq"));
				NameBox.Focus();
				return;
			}
			m_Node.Name = NameBox.Text.Trim();
			DataAccess.AttendanceParamData.Insertnewdesign(m_Node);
			// Setting DialogResult closes the modal dialog. On the blank-name path it is never
			// set, so the dialog stays open.
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.NameBox = new System.Windows.Forms.TextBox();
			this.OkBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "Name";
			this.NameBox.Location = new System.Drawing.Point(90, 12);
			this.NameBox.Name = "NameBox";
			this.NameBox.Size = new System.Drawing.Size(180, 20);
			this.NameBox.TabIndex = 0;
			this.OkBtn.Location = new System.Drawing.Point(114, 46);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(75, 24);
			this.OkBtn.TabIndex = 1;
			this.OkBtn.Text = "OK";
			this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(195, 46);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 24);
			this.CancelBtn.TabIndex = 2;
			this.CancelBtn.Text = "Cancel";
			this.AcceptButton = this.OkBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(284, 82);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.NameBox);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewDesign";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New design";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
