/*
 * Tests the database-backed pick lists and the record navigator. Each test seeds rows through
 * helpers from the data-access tests, hosts the controls on a shown form, fills them and checks
 * item text, order and the Guid behind each choice. Small subclasses reach protected members:
 * StateBox feeds key presses, and Nav clicks the navigator's buttons and submits its number box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ControlLibrary;
using DataAccess;
using Tests.DataAccess;
using Xunit;

namespace Tests.ControlLibrary
{
	/// <summary>
	/// Shares one SqlServerFixture with the other classes in the Database collection, so these
	/// tests never run in parallel with them.
	/// </summary>
	[Collection("Database")]
	public class PickListAndNavigatorTests
	{
		private readonly SqlServerFixture m_Server;

		public PickListAndNavigatorTests(SqlServerFixture server)
		{
			m_Server = server;
		}

		private class StateBox : TimeStateComboBox
		{
			/// <summary>
			/// OnKeyDown is protected, so only a subclass can feed the combo a key.
			/// </summary>
			public void Key(Keys k) { OnKeyDown(new KeyEventArgs(k)); }
		}

		private class Nav : global::ControlLibrary.Navigator
		{
			/// <summary>
			/// Index 0 to 3 picks First, Previous, Next and Last.
			/// </summary>
			public void Press(int i) { new[] { m_FirstBtn, m_PrevBtn, m_NextBtn, m_LastBtn }[i].PerformClick(); }
			public void Type(string number)
			{
				m_NumberEdt.Text = number;
				// m_NumberEdt is another control, so its protected OnKeyDown is reached by
				// reflection; Return submits the typed number.
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_NumberEdt, new object[] { new KeyEventArgs(Keys.Return) });
			}
		}

		private static string[] Texts(ComboBox c)
		{
			return c.Items.Cast<object>().Select(c.GetItemText).ToArray();
		}

		private static Form Host(params Control[] controls)
		{
			Form f = new Form();
			f.Controls.AddRange(controls);
			// Showing the form gives the controls handles and a binding context before FillData
			// runs.
			f.Show();
			return f;
		}

		[Fact]
		public void CombosListWhatWasSavedAndGiveTheChosenGuid()
		{
			m_Server.Connect();
			Guid sales = BusinessRulesTests.SaveDepartment(1, "Sales", "10"), stores = BusinessRulesTests.SaveDepartment(2, "Stores", "20");
			Guid jan = Guid.NewGuid(), feb = Guid.NewGuid(), day2 = Guid.NewGuid(), holiday = Guid.NewGuid(), ann = Guid.NewGuid();
			// Rows go in out of order (Feb before Jan, Thu before Wed, number 2 before 1, code 2
			// before 1), so the lists below prove that the combos sort them.
			OrganisationTreeTests.Exec("INSERT INTO month (GUID, Number, Year, Name, StartDate, EndDate) VALUES (@p0, 2, 2025, 'Feb', @p1, @p2)", feb, new DateTime(2025, 2, 1), new DateTime(2025, 2, 28));
			OrganisationTreeTests.Exec("INSERT INTO month (GUID, Number, Year, Name, StartDate, EndDate) VALUES (@p0, 1, 2025, 'Jan', @p1, @p2)", jan, new DateTime(2025, 1, 1), new DateTime(2025, 1, 31));
			OrganisationTreeTests.Exec("INSERT INTO Day (GUID, MonthGUID, Date, Name) VALUES (@p0, @p1, @p2, 'Thu 2')", day2, jan, new DateTime(2025, 1, 2));
			OrganisationTreeTests.Exec("INSERT INTO Day (GUID, MonthGUID, Date, Name) VALUES (@p0, @p1, @p2, 'Wed 1')", Guid.NewGuid(), jan, new DateTime(2025, 1, 1));
			OrganisationTreeTests.Exec("INSERT INTO Day (GUID, MonthGUID, Date, Name) VALUES (@p0, @p1, @p2, 'Sat 1')", Guid.NewGuid(), feb, new DateTime(2025, 2, 1));
			OrganisationTreeTests.Exec("INSERT INTO DayType (GUID, Number, Name) VALUES (@p0, 2, 'Holiday')", holiday);
			OrganisationTreeTests.Exec("INSERT INTO DayType (GUID, Number, Name) VALUES (@p0, 1, 'Working')", Guid.NewGuid());
			OrganisationTreeTests.Exec("INSERT INTO Employee (GUID, Code, Name, DepartmentGUID) VALUES (@p0, '2', 'Ann', @p1)", ann, sales);
			OrganisationTreeTests.Exec("INSERT INTO Employee (GUID, Code, Name, DepartmentGUID) VALUES (@p0, '1', 'Bob', @p1)", Guid.NewGuid(), stores);

			DepartmentComboBox dep = new DepartmentComboBox();
			MonthComboBox month = new MonthComboBox();
			// Only January's days are listed, so Sat 1 never appears.
			DayComboBox day = new DayComboBox(jan);
			DayTypeComboBox type = new DayTypeComboBox();
			EmployeeComboBox emp = new EmployeeComboBox();
			using (Host(dep, month, day, type, emp))
			{
				foreach (DataComboBox c in new DataComboBox[] { dep, month, day, type, emp })
					c.FillData();
				Assert.Equal(new[] { "10 - Sales", "20 - Stores" }, Texts(dep));
				Assert.Equal(-1, dep.SelectedIndex);
				Assert.Equal(new[] { "Jan", "Feb" }, Texts(month));
				Assert.Equal(new[] { "Wed 1", "Thu 2" }, Texts(day));
				Assert.Equal(new[] { "Working", "Holiday" }, Texts(type));
				Assert.Equal(new[] { "Bob", "Ann" }, Texts(emp));

				dep.SelectedIndex = 1;
				month.SelectedIndex = 1;
				day.SelectedIndex = 1;
				type.SelectedIndex = 1;
				emp.SelectedIndex = 1;
				// Each SelectedValue is turned into a Guid through its text, so the check holds
				// whether a combo yields Guids or strings.
				Assert.Equal(new object[] { stores, feb, day2, holiday, ann },
					new[] { dep.SelectedValue, month.SelectedValue, day.SelectedValue, type.SelectedValue, emp.SelectedValue }.Select(v => (object)new Guid(v.ToString())).ToArray());
			}
		}

		[Fact]
		public void TimeStatesByKindChosenByGuidClearedWithDelete()
		{
			m_Server.Connect();
			Guid annual = Guid.NewGuid(), sick = Guid.NewGuid(), permit = Guid.NewGuid();
			string sql = "INSERT INTO TimeState (GUID, Name, LatinName, FlagValue, Type) VALUES (@p0, @p1, @p2, @p3, @p4)";
			OrganisationTreeTests.Exec(sql, annual, "Annual (ar)", "Annual", 1L, 0);
			OrganisationTreeTests.Exec(sql, sick, "Sick (ar)", "Sick", 2L, 0);
			OrganisationTreeTests.Exec(sql, permit, "Permit (ar)", "", 4L, 1);
			DataTable config = new DataTable();
			config.Columns.Add("Name");
			config.Columns.Add("Value");
			config.Rows.Add(LeaveConfigData.YearlyBalance, "1");
			LeaveConfigData.SaveLeaveConfig(annual, config);
			config.Rows[0]["Value"] = "0";
			// The one config row is reused: Annual is saved with YearlyBalance 1 and Sick with 0.
			LeaveConfigData.SaveLeaveConfig(sick, config);

			StateBox box = new StateBox();
			using (Host(box))
			{
				box.FillData();
				// Permit has no LatinName, so its Name is shown instead.
				Assert.Equal(new[] { "Annual", "Sick", "Permit (ar)" }, Texts(box));
				box.FillDatadaily();
				Assert.Equal(new[] { "Annual", "Sick" }, Texts(box));
				box.FillDatahourly();
				Assert.Equal(new[] { "Permit (ar)" }, Texts(box));
				// Only Annual, saved with YearlyBalance 1, passes this filter.
				box.FillDatadailyThatHaveMonthlyBalance();
				Assert.Equal(new[] { "Annual" }, Texts(box));
				box.FillData2(true);
				Assert.Equal(new[] { "Annual (ar)", "Sick (ar)", "Permit (ar)" }, Texts(box));

				box.SetGUID(sick);
				Assert.Equal(sick, box.GetGUID());
				// An unknown Guid leaves the earlier choice in place.
				box.SetGUID(Guid.NewGuid());
				Assert.Equal(sick, box.GetGUID());
				box.Key(Keys.Delete);
				Assert.Equal(Guid.Empty, box.GetGUID());
				Assert.Equal(-1, box.SelectedIndex);
			}
		}

		[Fact]
		public void NavigatorWalksTheRecords()
		{
			m_Server.Connect();
			Guid a = BusinessRulesTests.SaveDepartment(1, "A", "10"), b = BusinessRulesTests.SaveDepartment(2, "B", "20"), c = BusinessRulesTests.SaveDepartment(3, "C", "30");
			Nav nav = new Nav();
			nav.DataTable = DbConst.Tables.DepartmentHeerarchy;
			List<Guid> seen = new List<Guid>();
			bool veto = false;
			// Logs each Guid the navigator moves to; a vetoed move, or Next on the last record,
			// adds nothing.
			nav.OnChangeGUID += (s, e) => seen.Add(nav.CurrentGUID);
			nav.BeforNavigate += (s, e) => e.Cancel = veto;
			using (Host(nav))
			{
				nav.Press(0);
				Assert.Equal(global::ControlLibrary.Navigator.NavigatorState.FirstRec, nav.State);
				nav.Press(2);
				nav.Press(2);
				nav.Press(2);
				Assert.Equal(global::ControlLibrary.Navigator.NavigatorState.LastRec, nav.State);
				nav.Press(1);
				nav.Press(3);
				nav.Type("1");
				nav.Goto(b);
				// Trace: First a, Next b, Next c, Next again stays on c, Prev b, Last c, number 1
				// gives a, Goto b.
				Assert.Equal(new[] { a, b, c, b, c, a, b }, seen);
				Assert.Equal(2, nav.GetCurNum());
				// A number no record has keeps the record and the state
				nav.Type("9");
				Assert.Equal(global::ControlLibrary.Navigator.NavigatorState.AnyRec, nav.State);

				nav.State = global::ControlLibrary.Navigator.NavigatorState.NewRec;
				// In NewRec the number is one past the three records.
				Assert.Equal(4, nav.GetCurNum());
				nav.Type("9");
				Assert.Equal(global::ControlLibrary.Navigator.NavigatorState.NewRec, nav.State);
				// Previous from a new record goes to the last record, C, the eighth entry in seen.
				nav.Press(1);
				Assert.Equal(c, nav.CurrentGUID);

				// From here every move is vetoed, so the record stays on C and seen keeps eight
				// entries.
				veto = true;
				nav.Press(0);
				nav.Type("1");
				Assert.Equal(c, nav.CurrentGUID);
				Assert.Equal(8, seen.Count);
			}
		}
	}
}
