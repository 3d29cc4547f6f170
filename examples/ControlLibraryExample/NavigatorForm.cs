/*
 * Hosts a ControlLibrary Navigator bound to the department table and shows the record it lands on.
 * Each OnChangeGUID loads that department's card through DepartmentData and prints its number,
 * code, name and GUID. The Where box pushes its text into the Navigator on every keystroke. New
 * switches the Navigator to its NewRec state and shows the number GetCurNum then gives. While the
 * check box is ticked, every BeforNavigate is cancelled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;

namespace ControlLibraryExample
{
	/// <summary>
	/// The record Navigator over the departments, as a card screen hosts it: it shows the record
	/// the Navigator moves to, starts a new entry, and can veto moves.
	/// </summary>
	public class NavigatorForm : Form
	{
		private ControlLibrary.Navigator m_Navigator = new ControlLibrary.Navigator();
		private TextBox m_Where = new TextBox();
		private CheckBox m_Veto = new CheckBox();
		private Label m_Record = new Label();

		public NavigatorForm()
		{
			Text = "Navigator over the departments";
			ClientSize = new Size(420, 160);
			StartPosition = FormStartPosition.CenterParent;
			m_Navigator.Location = new Point(12, 12);
			m_Navigator.DataTable = DbConst.Tables.DepartmentHeerarchy;
			m_Navigator.OnChangeGUID += Navigator_OnChangeGUID;
			// Cancel follows the check box at the moment of each move, so ticking or unticking
			// takes effect on the next move.
			m_Navigator.BeforNavigate += delegate(object sender, CancelEventArgs e) { e.Cancel = m_Veto.Checked; };
			Label l = new Label();
			l.Text = "Where";
			l.SetBounds(12, 48, 50, 20);
			m_Where.SetBounds(66, 46, 200, 20);
			m_Where.TextChanged += delegate { m_Navigator.Where = m_Where.Text; };
			Button newRec = new Button();
			newRec.Text = "New";
			newRec.SetBounds(276, 44, 60, 24);
			newRec.Click += delegate { m_Navigator.State = ControlLibrary.Navigator.NavigatorState.NewRec; m_Record.Text = "New entry, number " + m_Navigator.GetCurNum(); };
			m_Veto.Text = "Veto moves";
			m_Veto.SetBounds(12, 76, 200, 20);
			m_Record.SetBounds(12, 104, 396, 40);
			m_Record.Name = "m_Record";
			Controls.AddRange(new Control[] { m_Navigator, l, m_Where, newRec, m_Veto, m_Record });
		}

		private void Navigator_OnChangeGUID(object sender, EventArgs e)
		{
			System.Data.DataSet ds = new DepartmentData().GetCard(m_Navigator.CurrentGUID);
			// A GUID with no card row yields "(none)" instead of an index error on Rows[0].
			System.Data.DataRow r = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0] : null;
			m_Record.Text = "Number " + m_Navigator.GetCurNum() + ": " + (r == null ? "(none)" : r["Code"] + " - " + r["Name"]) + "\nGUID " + m_Navigator.CurrentGUID;
		}
	}
}
