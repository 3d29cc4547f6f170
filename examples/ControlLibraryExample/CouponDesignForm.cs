/*
 * Demonstrates three ways a host can open the coupon designer, chosen by which button is clicked.
 * The new-design and saved-design paths show a CouponDesign dialog and keep its non-empty
 * designguid in m_Saved. Opening a saved design therefore needs a new design saved first in the
 * same form instance. The handed-in path builds a disghnclass layout with one text item and
 * reports the layout returned by show(), where null means Cancel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary;
using DataAccess;

namespace ControlLibraryExample
{
	/// <summary>
	/// The coupon designer as a host opens it: a new design with the host's fields and a table, the
	/// last design saved here opened by its GUID, and a layout handed in and read back (OK / Cancel).
	/// </summary>
	public class CouponDesignForm : Form
	{
		/// <summary>
		/// Stays empty until a designer dialog closes with a non-empty designguid; later clicks
		/// read it to reopen that design.
		/// </summary>
		private Guid m_Saved = Guid.Empty;
		private Label m_Result = new Label();

		public CouponDesignForm()
		{
			Text = "Coupon designer";
			ClientSize = new Size(460, 120);
			StartPosition = FormStartPosition.CenterParent;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.SetBounds(12, 12, 440, 40);
			foreach(string text in new string[] { "New design", "Open saved design", "Layout handed in" })
			{
				Button b = new Button();
				b.Text = text;
				b.AutoSize = true;
				// All three buttons share this handler, which tells them apart by caption, so a
				// changed caption must also be changed in Designer_Click.
				b.Click += Designer_Click;
				buttons.Controls.Add(b);
			}
			Controls.Add(buttons);
			m_Result.SetBounds(12, 60, 440, 50);
			m_Result.Name = "m_Result";
			Controls.Add(m_Result);
		}

		/// <summary>
		/// The fields and tables a host offers; the field names are those the designer shows by name.
		/// </summary>
		private static ArrayList Fields()
		{
			ArrayList fields = new ArrayList();
			fields.Add(new datafelde("Employee code", "EmpCode"));
			fields.Add(new datafelde("Employee name", "EmpName"));
			fields.Add(new datafelde("Department", "EmpDept"));
			fields.Add(new datafelde("Start date", "StartDate"));
			return fields;
		}

		private static ArrayList Tables()
		{
			datasubtable hours = new datasubtable();
			hours.Name = "Hours";
			return new ArrayList(new object[] { hours });
		}

		private void Designer_Click(object sender, EventArgs e)
		{
			string which = ((Button)sender).Text;
			if(which == "Layout handed in")
			{
				disghnclass layout = new disghnclass();
				layout.Avfield = Fields();
				layout.Avgrid = Tables();
				layout.Pagewidth = 350;
				layout.Pagehieght = 200;
				CouponDataRow text = new CouponDataRow();
				text.Type = 1; text.X = 20; text.Y = 20; text.W = 150; text.H = 24;
				text.FontName = "Tahoma"; text.FontSiza = 10; text.BackColor = Color.White.ToArgb();
				text.StrValue = "Handed in";
				layout.Obdesign.AddNode(new CouponObjectData(null, text));
				disghnclass back = new CouponDesign(layout).show();
				m_Result.Text = back == null ? "Cancel: no layout back" : "OK: " + back.Obdesign.Count + " item(s), page " + back.Pagewidth + " x " + back.Pagehieght;
				return;
			}
			CouponDesign designer;
			if(which == "New design")
				designer = new CouponDesign(Guid.Empty, 400, 250, Fields(), Tables());
			else if(m_Saved == Guid.Empty)
			{
				m_Result.Text = "Save a new design first (Save As gives it a name).";
				return;
			}
			else
			{
				// Only the page size comes from the stored design; the field and table lists are
				// built fresh by Fields and Tables.
				AttendanceParamData.CouponNode node = AttendanceParamData.GetDesign(m_Saved);
				designer = new CouponDesign(m_Saved, node.PageWidth, node.PageHeight, Fields(), Tables());
			}
			using(designer)
			{
				designer.ShowDialog(this);
				// An empty designguid leaves m_Saved as it was, so closing without saving keeps
				// the earlier design reachable.
				if(designer.designguid != Guid.Empty)
					m_Saved = designer.designguid;
			}
			m_Result.Text = m_Saved == Guid.Empty ? "Nothing saved." : "Saved design " + m_Saved;
		}
	}
}
