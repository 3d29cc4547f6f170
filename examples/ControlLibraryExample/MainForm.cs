/*
 * Builds the example's start window: a flow panel of buttons, each opening one ControlLibrary
 * control or dialog modally, and a status label along the bottom that reports what the save-as,
 * extended-text-box or search dialog left behind. All buttons come from AddButton, so they appear
 * on the panel in the order of the AddButton calls below. Each click creates a fresh form inside a
 * using block, and the form is disposed once ShowDialog returns. The handlers read the dialog's
 * fields after it closes but before that dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary;

namespace ControlLibraryExample
{
	/// <summary>
	/// One button a control or dialog of the library; the status line says what the last one returned.
	/// </summary>
	public class MainForm : Form
	{
		private FlowLayoutPanel m_Buttons = new FlowLayoutPanel();
		private Label m_Status = new Label();

		public MainForm()
		{
			Text = "ControlLibrary example";
			ClientSize = new Size(480, 320);
			m_Buttons.Dock = DockStyle.Fill;
			m_Buttons.Padding = new Padding(8);
			m_Status.Dock = DockStyle.Bottom;
			m_Status.Height = 40;
			m_Status.Name = "m_Status";
			// The Fill panel is added before the Bottom label because docking is laid out from the
			// end of the collection. The label therefore claims its 40 pixels first and the panel
			// fills the rest. With the two Adds swapped, the panel would cover the label.
			Controls.Add(m_Buttons);
			Controls.Add(m_Status);

			AddButton("Save as dialog", SaveAs_Click);
			AddButton("Extended text box", ExtendedTextBox_Click);
			AddButton("Pick lists", delegate { using(PickListForm f = new PickListForm()) f.ShowDialog(this); });
			AddButton("Navigator", delegate { using(NavigatorForm f = new NavigatorForm()) f.ShowDialog(this); });
			AddButton("Search departments", Search_Click);
			AddButton("Department cell editor", delegate { using(DepartmentEditorForm f = new DepartmentEditorForm()) f.ShowDialog(this); });
			AddButton("Coupon designer", delegate { using(CouponDesignForm f = new CouponDesignForm()) f.ShowDialog(this); });
		}

		private void AddButton(string text, EventHandler click)
		{
			Button b = new Button();
			b.Text = text;
			b.AutoSize = true;
			b.Click += click;
			m_Buttons.Controls.Add(b);
		}

		private void SaveAs_Click(object sender, EventArgs e)
		{
			using(SaveAsDialog dlg = new SaveAsDialog())
			{
				DialogResult r = dlg.ShowDialog(this);
				// The DialogResult shows by its name, such as OK or Cancel. The name fields are
				// read whatever the result was.
				m_Status.Text = "Save as: " + r + ", name \"" + dlg.m_Name + "\", Latin name \"" + dlg.m_LatinName + "\"";
			}
		}

		private void ExtendedTextBox_Click(object sender, EventArgs e)
		{
			using(Form f = new Form())
			{
				f.Text = "Extended text box";
				f.ClientSize = new Size(300, 70);
				f.StartPosition = FormStartPosition.CenterParent;
				ExtendedTextBox box = new ExtendedTextBox();
				box.SetBounds(12, 12, 276, 20);
				Label value = new Label();
				value.SetBounds(12, 40, 276, 20);
				// The label is recomputed on every keystroke. Text that is not a number only shows
				// "not a number", and GetValueAsDouble is not called for it.
				box.TextChanged += delegate
				{
					value.Text = box.IsDouble()
						? "number: " + box.GetValueAsDouble() + ", as int: " + box.GetValueAsInt()
						: "not a number";
				};
				f.Controls.Add(box);
				f.Controls.Add(value);
				f.ShowDialog(this);
				// This runs after the dialog has closed, and the box is still readable until the
				// using block disposes the form.
				m_Status.Text = "Extended text box: \"" + box.Text + "\", as double " + box.GetValueAsDouble();
			}
		}

		private void Search_Click(object sender, EventArgs e)
		{
			SearchEngine engine = new SearchEngine(DataAccess.DbConst.Tables.DepartmentHeerarchy, "Number", "Number", "Code");
			using(SearchResultForm dlg = new SearchResultForm(engine))
			{
				dlg.ShowDialog(this);
				// An empty m_SearchResult is reported as nothing picked. When several entries come
				// back, only the first is shown.
				if(dlg.m_SearchResult.Count == 0)
					m_Status.Text = "Search: nothing picked";
				else
					m_Status.Text = "Search: \"" + dlg.m_SearchResult[0].m_Name + "\", code " + dlg.m_SearchResult[0].m_Code + ", GUID " + dlg.m_SearchResult[0].m_Guid;
			}
		}
	}
}
