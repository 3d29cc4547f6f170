using System;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary;
using DevExpress.XtraEditors;

namespace ControlLibraryExample
{
	/// <summary>
	/// A department cell as a grid screen hosts it: a TextEdit with the SearchEditGrid editor, which
	/// resolves the typed text on Enter, Tab or an arrow key (F3 even with no text).
	/// </summary>
	public class DepartmentEditorForm : Form
	{
		public SearchEditGrid m_Item = new SearchEditGrid(false);
		private TextEdit m_Edit = new TextEdit();
		private Label m_Result = new Label();

		public DepartmentEditorForm()
		{
			Text = "Department cell editor";
			ClientSize = new Size(360, 110);
			StartPosition = FormStartPosition.CenterParent;
			m_Item.TableName = DataAccess.DbConst.Tables.DepartmentHeerarchy;
			m_Item.Fields = "Code";
			m_Item.OrderByCmd = "Code";
			m_Edit.Properties = m_Item;
			m_Edit.Name = "m_Edit";
			Label l = new Label();
			l.Text = "Department";
			l.SetBounds(12, 14, 80, 20);
			m_Edit.SetBounds(96, 12, 252, 20);
			TextBox next = new TextBox();
			next.SetBounds(96, 40, 252, 20);
			m_Result.SetBounds(12, 70, 336, 36);
			m_Result.Name = "m_Result";
			m_Edit.TextChanged += delegate { m_Result.Text = "GUID " + m_Item.GUID + "\nname \"" + m_Item.Text + "\""; };
			Controls.AddRange(new Control[] { l, m_Edit, next, m_Result });
		}
	}
}
