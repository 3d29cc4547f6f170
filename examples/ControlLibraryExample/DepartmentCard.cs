/*
 * A three-field form whose constructor builds its controls in code and prefills the name. Save
 * builds a one-row table and closes the dialog only when the save returns a non-empty GUID.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;

namespace ControlLibraryExample
{
	/// <summary>
	/// The host's new-department card, which the search dialog opens for "Add new" with the typed
	/// text as the name; Save stores the department through DepartmentData.
	/// </summary>
	public class DepartmentCard : Form
	{
		private TextBox m_Name = new TextBox();
		private TextBox m_LatinName = new TextBox();
		private TextBox m_Code = new TextBox();

		public DepartmentCard(string name)
		{
			Text = "New department";
			ClientSize = new Size(320, 130);
			StartPosition = FormStartPosition.CenterParent;
			m_Name.Text = name;
			m_Name.Name = "m_Name";
			m_LatinName.Name = "m_LatinName";
			m_Code.Name = "m_Code";
			string[] captions = { "Name", "Latin name", "Code" };
			TextBox[] boxes = { m_Name, m_LatinName, m_Code };
			for(int i = 0; i < boxes.Length; i++)
			{
				Label l = new Label();
				l.Text = captions[i];
				// Rows sit 28 pixels apart, with each label 2 pixels lower than its box. For
				// example, row 2 (Code) puts its label at y 70 and its box at y 68.
				l.SetBounds(12, 14 + i * 28, 80, 20);
				boxes[i].SetBounds(96, 12 + i * 28, 212, 20);
				Controls.Add(l);
				Controls.Add(boxes[i]);
			}
			Button save = new Button();
			save.Text = "Save";
			save.Name = "m_Save";
			save.SetBounds(228, 96, 80, 24);
			save.Click += Save_Click;
			Controls.Add(save);
			AcceptButton = save;
		}

		private void Save_Click(object sender, EventArgs e)
		{
			DataTable t = DepartmentData.GetTableSchema();
			// Rows.Add takes its values by position, so they follow
			// DepartmentData.GetTableSchema's column order. The new row gets a fresh GUID and an
			// empty parent GUID.
			t.Rows.Add(Guid.NewGuid(), Guid.Empty, DbTools.GetNewNum(DbConst.Tables.DepartmentHeerarchy, ""), m_Name.Text, m_LatinName.Text, m_Code.Text);
			DataSet ds = new DataSet();
			ds.Tables.Add(t);
			if(new DepartmentData().UpdateInsertCard(ds) == Guid.Empty)
			{
				MessageBox.Show(this, "The department was not saved.", Text);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
