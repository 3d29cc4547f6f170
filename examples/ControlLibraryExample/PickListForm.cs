/*
 * Lays out the database-filled ControlLibrary combo boxes in one column, each with a caption, and
 * a label that reports the last box changed with its text and GUID. The boxes are filled when the
 * form loads and again after sample rows are written. The day box depends on the month box, so
 * ShowDays refills it whenever the selected month is a Guid. A row of buttons refills the
 * time-state box with one of its lists. A further button writes departments, a month, days, day
 * types, employees, time states and a leave setting straight into the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary;
using DataAccess;

namespace ControlLibraryExample
{
	/// <summary>
	/// The pick-list combo boxes: each fills from the database and the line under it shows the
	/// GUID of the choice. The month chosen decides the days listed.
	/// </summary>
	public class PickListForm : Form
	{
		private DepartmentComboBox m_Department = new DepartmentComboBox();
		private EmployeeComboBox m_Employee = new EmployeeComboBox();
		private MonthComboBox m_Month = new MonthComboBox();
		private DayComboBox m_Day = new DayComboBox();
		private DayTypeComboBox m_DayType = new DayTypeComboBox();
		private TimeStateComboBox m_TimeState = new TimeStateComboBox();
		private Label m_Chosen = new Label();
		/// <summary>
		/// Top of the next row: each Add places its row here and moves it down 28 pixels. After the
		/// six boxes it is 12 + 6 × 28 = 180, where the button panel starts.
		/// </summary>
		private int m_Top = 12;

		public PickListForm()
		{
			Text = "Pick lists";
			ClientSize = new Size(460, 330);
			StartPosition = FormStartPosition.CenterParent;
			Add("Department", m_Department);
			Add("Employee", m_Employee);
			Add("Month", m_Month);
			Add("Day", m_Day);
			Add("Day type", m_DayType);
			Add("Time state", m_TimeState);
			m_TimeState.DropDownStyle = ComboBoxStyle.DropDownList;

			FlowLayoutPanel fills = new FlowLayoutPanel();
			fills.SetBounds(12, m_Top, 440, 60);
			foreach (string kind in new string[] { "All", "Daily", "Hourly", "Yearly balance", "All (native names)" })
			{
				Button b = new Button();
				b.Text = kind;
				b.AutoSize = true;
				b.Click += TimeStateFill_Click;
				fills.Controls.Add(b);
			}
			Button sample = new Button();
			sample.Text = "Add sample data";
			sample.AutoSize = true;
			sample.Click += Sample_Click;
			fills.Controls.Add(sample);
			Controls.Add(fills);
			m_Chosen.SetBounds(12, m_Top + 66, 440, 40);
			m_Chosen.Name = "m_Chosen";
			Controls.Add(m_Chosen);
			Load += delegate { FillAll(); };
		}

		private void Add(string caption, DataComboBox box)
		{
			Label l = new Label();
			l.Text = caption;
			l.SetBounds(12, m_Top + 3, 90, 20);
			box.SetBounds(108, m_Top, 340, 21);
			// The caption doubles as the box's Name, which Box_SelectedValueChanged prints as the
			// label of the report.
			box.Name = caption;
			box.SelectedValueChanged += Box_SelectedValueChanged;
			// Mono raises no SelectedValueChanged when ValueMember is set, only ValueMemberChanged.
			box.ValueMemberChanged += Box_SelectedValueChanged;
			Controls.Add(l);
			Controls.Add(box);
			m_Top += 28;
		}

		private void FillAll()
		{
			m_Department.FillData();
			m_Employee.FillData();
			m_Month.FillData();
			m_DayType.FillData();
			m_TimeState.FillData();
			ShowDays();
		}

		private void ShowDays()
		{
			// With no month chosen, SelectedValue is not a Guid, and the day box keeps whatever it
			// listed before.
			if (m_Month.SelectedValue is Guid)
			{
				m_Day.m_MonthGUID = (Guid)m_Month.SelectedValue;
				m_Day.FillData();
			}
		}

		private void Box_SelectedValueChanged(object sender, EventArgs e)
		{
			DataComboBox box = (DataComboBox)sender;
			// The time-state box reports its GUID through GetGUID, while every other box reports
			// SelectedValue.
			object chosen = box == m_TimeState ? m_TimeState.GetGUID() : box.SelectedValue;
			m_Chosen.Text = box.Name + ": " + box.Text + "\nGUID " + chosen;
			if (box == m_Month)
				ShowDays();
		}

		private void TimeStateFill_Click(object sender, EventArgs e)
		{
			// The cases match the button captions made in the constructor. A caption not listed
			// here, including "All (native names)", falls to FillData2(true).
			switch (((Button)sender).Text)
			{
				case "All": m_TimeState.FillData(); break;
				case "Daily": m_TimeState.FillDatadaily(); break;
				case "Hourly": m_TimeState.FillDatahourly(); break;
				case "Yearly balance": m_TimeState.FillDatadailyThatHaveMonthlyBalance(); break;
				default: m_TimeState.FillData2(true); break;
			}
			m_Chosen.Text = "Time states listed: " + m_TimeState.Items.Count + " (Delete clears the choice)";
		}

		/// <summary>
		/// What the host's other screens would have saved: departments through their card, leave
		/// settings through LeaveConfigData, the rest as those screens' SQL would.
		/// </summary>
		private void Sample_Click(object sender, EventArgs e)
		{
			((Button)sender).Enabled = false;
			// sales is reused as the employees' DepartmentGUID, month as the days' MonthGUID, and
			// annual as the time state that receives the leave setting.
			Guid sales = Guid.NewGuid(), month = Guid.NewGuid(), annual = Guid.NewGuid();
			// Departments are numbered on from GetNewNum, and each code is the number times ten.
			// For example, a start of 5 gives Sales 5 with code "50", Stores 6 with "60" and
			// Export 7 with "70".
			long number = DbTools.GetNewNum(DbConst.Tables.DepartmentHeerarchy, "");
			foreach (string name in new string[] { "Sales", "Stores", "Export" })
			{
				DataSet ds = new DataSet();
				ds.Tables.Add(DepartmentData.GetTableSchema());
				// The values follow the column order of GetTableSchema, as in DataAccessExample's
				// Save. Guid.Empty as the second value puts each department at the top level.
				ds.Tables[0].Rows.Add(name == "Sales" ? sales : Guid.NewGuid(), Guid.Empty, number, name, name, (number * 10).ToString());
				new DepartmentData().UpdateInsertCard(ds);
				number++;
			}
			// The month row runs from the first of the current month to the day before the next
			// month's first, i.e. its last day.
			DateTime start = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			Exec("INSERT INTO month (GUID, Number, Year, Name, StartDate, EndDate) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", month, start.Month, start.Year, start.ToString("MMMM yyyy"), start, start.AddMonths(1).AddDays(-1));
			for (int d = 0; d < 3; d++)
				Exec("INSERT INTO Day (GUID, MonthGUID, Date, Name) VALUES (@p0, @p1, @p2, @p3)", Guid.NewGuid(), month, start.AddDays(d), start.AddDays(d).ToString("ddd d MMM"));
			string[] types = { "Working day", "Weekend", "Holiday" };
			for (int t = 0; t < types.Length; t++)
				Exec("INSERT INTO DayType (GUID, Number, Name) VALUES (@p0, @p1, @p2)", Guid.NewGuid(), t + 1, types[t]);
			foreach (string emp in new string[] { "Ann Smith", "Bob Jones" })
				Exec("INSERT INTO Employee (GUID, Code, Name, DepartmentGUID) VALUES (@p0, @p1, @p2, @p3)", Guid.NewGuid(), emp.Substring(0, 1), emp, sales);
			string state = "INSERT INTO TimeState (GUID, Name, LatinName, FlagValue, Type) VALUES (@p0, @p1, @p2, @p3, @p4)";
			// Annual and sick leave are stored with AttendanceBusiness.DailyType and permission
			// with HourlyType. Their FlagValue is 1, 2 and 4.
			Exec(state, annual, "Annual leave (native)", "Annual leave", 1L, Business.AttendanceBusiness.DailyType);
			Exec(state, Guid.NewGuid(), "Sick leave (native)", "Sick leave", 2L, Business.AttendanceBusiness.DailyType);
			Exec(state, Guid.NewGuid(), "Permission (native)", "Permission", 4L, Business.AttendanceBusiness.HourlyType);
			DataTable config = new DataTable();
			config.Columns.Add("Name");
			config.Columns.Add("Value");
			// Only the annual-leave state gets a configuration: one row naming
			// LeaveConfigData.YearlyBalance with the value "1".
			config.Rows.Add(LeaveConfigData.YearlyBalance, "1");
			LeaveConfigData.SaveLeaveConfig(annual, config);
			// The boxes are refilled so that the new rows appear without reopening the form.
			FillAll();
			m_Chosen.Text = "Sample data added";
		}

		private static void Exec(string sql, params object[] values)
		{
			// The values are bound in order as @p0, @p1 and so on, so each placeholder number must
			// equal its argument's position. AddWithValue infers each parameter's type from the
			// value given.
			SqlCommand cmd = new SqlCommand(sql, (SqlConnection)BaseClass.GetConnection());
			for (int i = 0; i < values.Length; i++)
				cmd.Parameters.AddWithValue("@p" + i, values[i]);
			cmd.ExecuteNonQuery();
		}
	}
}
