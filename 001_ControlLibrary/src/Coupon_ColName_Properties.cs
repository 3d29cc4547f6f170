using System;
using System.Windows.Forms;

namespace ControlLibrary
{
	/// <summary>
	/// Edits the heading of a column-name item of a coupon design; OK writes it into the item's
	/// row.
	/// </summary>
	public class Coupon_ColName_Properties : BaseForm
	{
		private DataAccess.CouponDataRow m_DataRow;

		private Label label1;
		private TextBox HeadingBox;
		private Button OkBtn;
		private Button CancelBtn;

		public Coupon_ColName_Properties(DataAccess.CouponDataRow row)
		{
			InitializeComponent();
			m_DataRow = row;
			HeadingBox.Text = row.StrValue;
		}

		private void OkBtn_Click(object sender, System.EventArgs e)
		{
			m_DataRow.StrValue = HeadingBox.Text;
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.HeadingBox = new System.Windows.Forms.TextBox();
			this.OkBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "Heading";
			this.HeadingBox.Location = new System.Drawing.Point(90, 12);
			this.HeadingBox.Name = "HeadingBox";
			this.HeadingBox.Size = new System.Drawing.Size(180, 20);
			this.HeadingBox.TabIndex = 0;
			this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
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
			this.Controls.Add(this.HeadingBox);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Coupon_ColName_Properties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Column name";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
