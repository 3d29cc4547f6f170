using System;
using System.Windows.Forms;

namespace ControlLibrary
{
	/// <summary>
	/// Edits one column of a table item: its heading, the field it shows and its width. The row is
	/// edited on a copy; after OK m_DataRow holds the edited copy, after Cancel the row handed in.
	/// </summary>
	public class Col_properties : BaseForm
	{
		public DataAccess.CouponDataRow m_DataRow;

		private Label label1;
		private Label label2;
		private Label label3;
		private TextBox HeadingBox;
		private TextBox FieldBox;
		private NumericUpDown WidthBox;
		private Button OkBtn;
		private Button CancelBtn;

		public Col_properties(DataAccess.CouponDataRow row)
		{
			InitializeComponent();
			m_DataRow = row;
			HeadingBox.Text = row.StrValue;
			FieldBox.Text = row.FieldName;
			WidthBox.Value = Math.Max(WidthBox.Minimum, Math.Min(WidthBox.Maximum, row.W));
		}

		private void OkBtn_Click(object sender, System.EventArgs e)
		{
			DataAccess.CouponDataRow r = m_DataRow.Copy();
			r.StrValue = HeadingBox.Text;
			r.FieldName = FieldBox.Text;
			r.W = (int)WidthBox.Value;
			m_DataRow = r;
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.HeadingBox = new System.Windows.Forms.TextBox();
			this.FieldBox = new System.Windows.Forms.TextBox();
			this.WidthBox = new System.Windows.Forms.NumericUpDown();
			this.OkBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.WidthBox)).BeginInit();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "Heading";
			this.HeadingBox.Location = new System.Drawing.Point(90, 12);
			this.HeadingBox.Name = "HeadingBox";
			this.HeadingBox.Size = new System.Drawing.Size(180, 20);
			this.HeadingBox.TabIndex = 0;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 43);
			this.label2.Name = "label2";
			this.label2.Text = "Field";
			this.FieldBox.Location = new System.Drawing.Point(90, 40);
			this.FieldBox.Name = "FieldBox";
			this.FieldBox.Size = new System.Drawing.Size(180, 20);
			this.FieldBox.TabIndex = 1;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 71);
			this.label3.Name = "label3";
			this.label3.Text = "Width";
			this.WidthBox.Location = new System.Drawing.Point(90, 68);
			this.WidthBox.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
			this.WidthBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.WidthBox.Name = "WidthBox";
			this.WidthBox.Size = new System.Drawing.Size(80, 20);
			this.WidthBox.TabIndex = 2;
			this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkBtn.Location = new System.Drawing.Point(114, 104);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(75, 24);
			this.OkBtn.TabIndex = 3;
			this.OkBtn.Text = "OK";
			this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(195, 104);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 24);
			this.CancelBtn.TabIndex = 4;
			this.CancelBtn.Text = "Cancel";
			this.AcceptButton = this.OkBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(284, 140);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.HeadingBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.FieldBox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.WidthBox);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Col_properties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Column";
			((System.ComponentModel.ISupportInitialize)(this.WidthBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
