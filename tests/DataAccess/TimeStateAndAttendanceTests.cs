/*
 * Integration tests for the data-access layer's time states, attendance parameters, leave
 * settings, pay months and period systems, run against a SQL Server fixture. Each test calls the
 * fixture's Connect first. It then seeds rows with raw SQL through OrganisationTreeTests.Exec or
 * the local Employee helper, calls the static data-access methods, and checks the stored result by
 * reading tables back with Read. Read and every transaction take their connection from
 * BaseClass.GetConnection. Tests that change process-wide state (the thread culture,
 * BaseClass.m_RToL) put it back in finally blocks so later tests see the usual values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using DataAccess;
using Xunit;

namespace Tests.DataAccess
{
	/// <summary>
	/// xUnit runs the tests of one collection one after another, so these tests never touch the
	/// database at the same time as the other "Database" tests.
	/// </summary>
	[Collection("Database")]
	public class TimeStateAndAttendanceTests
	{
		/// <summary>
		/// The fixture handed in by xUnit; each test calls Connect on it before any database call.
		/// </summary>
		private readonly SqlServerFixture m_Server;

		public TimeStateAndAttendanceTests(SqlServerFixture server)
		{
			m_Server = server;
		}

		public static DataTable Read(string sql, params object[] values)
		{
			SqlDataAdapter adp = new SqlDataAdapter(sql, (SqlConnection)BaseClass.GetConnection());
			for(int i = 0; i < values.Length; i++)
				adp.SelectCommand.Parameters.AddWithValue("@p" + i, values[i]);
			DataTable t = new DataTable();
			adp.Fill(t);
			return t;
		}

		public static Guid Employee(string code, string name, object department, object supervisor)
		{
			Guid g = Guid.NewGuid();
			OrganisationTreeTests.Exec("INSERT INTO Employee (GUID, Code, CardNum, Name, LatinName, DepartmentGUID, SupervisorGUID) VALUES (@p0, @p1, @p2, @p3, @p3, @p4, @p5)",
				g, code, "C" + code, name, department ?? DBNull.Value, supervisor ?? DBNull.Value);
			return g;
		}

		/// <summary>
		/// Appends a row in the column layout that EmpTimeState and EmpDelTimeState share, with a
		/// fixed date span and flag. Only employee, time state and notes vary between calls.
		/// </summary>
		private static DataRow Entry(DataTable t, Guid emp, Guid state, string notes)
		{
			DataRow r = t.NewRow();
			r["GUID"] = Guid.NewGuid();
			// Numbers follow the table's row count: the first row added gets 1 and the second gets
			// 2.
			r["Number"] = t.Rows.Count + 1;
			r["Type"] = 0;
			r["EmpGUID"] = emp;
			r["TimeStateGUID"] = state;
			r["StartDate"] = new DateTime(2025, 3, 2);
			r["EndDate"] = new DateTime(2025, 3, 4);
			r["InSpecificDays"] = false;
			r["InDays"] = "";
			r["EnteredUserGUID"] = BaseClass.GetCurrentUserInfo().m_Guid;
			r["Flag"] = 2L;
			r["Notes"] = notes;
			// Rows start at State 0; the approval checks below expect 1 afterwards.
			r["State"] = 0;
			t.Rows.Add(r);
			return r;
		}

		/// <summary>
		/// Checks that the save methods work inside a transaction supplied by the caller and return
		/// the row's GUID. Also checks that approval changes nothing but State, and that a refused
		/// save gives Guid.Empty.
		/// </summary>
		[Fact]
		public void TimeStateEntriesSavedInTheHostsTransactionAndApproved()
		{
			m_Server.Connect();
			Guid sami = Employee("1", "Sami", null, null), rana = Employee("2", "Rana", null, null), leave = Guid.NewGuid();
			// The GUID IS NULL filter is there to get the table's columns without its rows.
			DataTable entries = Read("SELECT * FROM EmpTimeState WHERE GUID IS NULL");
			DataTable cancels = Read("SELECT * FROM EmpDelTimeState WHERE GUID IS NULL");
			DataTable manual = ManualTimeState.GetTableSchema();
			// Values go in by position, so they must follow the column order of
			// ManualTimeState.GetTableSchema.
			DataRow m = manual.Rows.Add(Guid.NewGuid(), 1, sami, leave, new DateTime(2025, 3, 2), new DateTime(2025, 3, 3), BaseClass.GetCurrentUserInfo().m_Guid, "sick");
			DataRow e1 = Entry(entries, sami, leave, "trip"), e2 = Entry(entries, rana, leave, "course");
			DataRow c1 = Entry(cancels, sami, leave, "back early");
			// Detail rows for one entry, one per employee; the null note is read back later as an
			// empty string.
			DataTable det = new DataTable();
			det.Columns.Add("EmpGUID", typeof(Guid));
			det.Columns.Add("Notes", typeof(string));
			det.Rows.Add(rana, null);
			det.Rows.Add(sami, "half day");

			// All four saves share this one transaction and are committed together; each save
			// returns the GUID of the row it was given.
			SqlTransaction tr = ((SqlConnection)BaseClass.GetConnection()).BeginTransaction();
			Assert.Equal(m["GUID"], ManualTimeState.UpdateInsertManualTimeStates(m, tr));
			// Only e1 is saved with detail rows; e2 is saved without any.
			Assert.Equal(e1["GUID"], ManualTimeState.UpdateInsertEmpTimeStates(e1, tr, det));
			Assert.Equal(e2["GUID"], ManualTimeState.UpdateInsertEmpTimeStates(e2, tr));
			Assert.Equal(c1["GUID"], ManualTimeState_Del.UpdateInsertEmpDelTimeStates(c1, tr));
			tr.Commit();
			Assert.Equal("sick", DbTools.GetRec(DbConst.Tables.ManualTimeState, (Guid)m["GUID"]).Tables[0].Rows[0]["Notes"]);
			DataTable read = ManualTimeState.GetEmpTimeStateDetOf((Guid)e1["GUID"]);
			Assert.Equal(new object[] { "Rana", "", "Sami", "half day" }, new object[] { read.Rows[0]["Name"], read.Rows[0]["Notes"], read.Rows[1]["Name"], read.Rows[1]["Notes"] });

			// Saving again updates the entry; without a detail table its details stay
			e1["Notes"] = "long trip";
			tr = ((SqlConnection)BaseClass.GetConnection()).BeginTransaction();
			// No detail table is passed here, so the entry's two detail rows must survive, as
			// checked two lines below.
			ManualTimeState.UpdateInsertEmpTimeStates(e1, tr);
			tr.Commit();
			Assert.Equal("long trip", Read("SELECT Notes FROM EmpTimeState WHERE GUID = @p0", e1["GUID"]).Rows[0][0]);
			// Still two rows, so the second save updated e1 instead of inserting a copy.
			Assert.Equal(2, Read("SELECT * FROM EmpTimeState").Rows.Count);
			Assert.Equal(2, ManualTimeState.GetEmpTimeStateDetOf((Guid)e1["GUID"]).Rows.Count);

			// Approval changes only the state, of that entry only
			DataRow before = Read("SELECT * FROM EmpTimeState WHERE GUID = @p0", e1["GUID"]).Rows[0];
			Assert.True(ManualTimeState.ApproveEmpTimeState((Guid)e1["GUID"]));
			Assert.True(ManualTimeState_Del.ApproveEmpDelTimeState((Guid)c1["GUID"]));
			DataRow after = Read("SELECT * FROM EmpTimeState WHERE GUID = @p0", e1["GUID"]).Rows[0];
			// Setting State to 1 on the earlier copy makes the ItemArray comparison prove that
			// approval changed no other column.
			before["State"] = 1;
			Assert.Equal(before.ItemArray, after.ItemArray);
			Assert.Equal(0, Read("SELECT State FROM EmpTimeState WHERE GUID = @p0", e2["GUID"]).Rows[0][0]);
			Assert.Equal(1, Read("SELECT State FROM EmpDelTimeState").Rows[0][0]);

			// A save the database refuses (no employee) gives Guid.Empty
			DataRow bad = manual.Rows.Add(Guid.NewGuid(), 2, DBNull.Value, leave, new DateTime(2025, 3, 2), new DateTime(2025, 3, 3), DBNull.Value, "");
			tr = ((SqlConnection)BaseClass.GetConnection()).BeginTransaction();
			Assert.Equal(Guid.Empty, ManualTimeState.UpdateInsertManualTimeStates(bad, tr));
			// Rolling back ends the open transaction and leaves the earlier committed saves in
			// place.
			tr.Rollback();
		}

		/// <summary>
		/// Covers parameter flags per template, time-state lookups, value levels and how those
		/// levels are stored under another culture.
		/// </summary>
		[Fact]
		public void AttendanceParametersOfATemplate()
		{
			m_Server.Connect();
			// FlagValue takes the bit values 1, 2 and 4, so each state has one bit of the mask
			// passed to GetTableFlag.
			string sql = "INSERT INTO TimeState (GUID, Name, LatinName, FlagValue) VALUES (@p0, @p1, @p1, @p2)";
			Guid sick = Guid.NewGuid(), leave = Guid.NewGuid(), trip = Guid.NewGuid(), param = Guid.NewGuid(), template = Guid.NewGuid(), other = Guid.NewGuid();
			OrganisationTreeTests.Exec(sql, sick, "Sick", 1L);
			OrganisationTreeTests.Exec(sql, leave, "Leave", 2L);
			OrganisationTreeTests.Exec(sql, trip, "Trip", 4L);
			OrganisationTreeTests.Exec("INSERT INTO AttendanceParam (GUID, Name) VALUES (@p0, 'Overtime')", param);
			OrganisationTreeTests.Exec("INSERT INTO CalcTemplate (GUID, Number, Name, Code) VALUES (@p0, 1, 'Monthly', '1'), (@p1, 2, 'Weekly', '2')", template, other);
			DataTable templates = CalcTemplate.GetTableSchema();
			new SqlDataAdapter("SELECT * FROM CalcTemplate ORDER BY Number", (SqlConnection)BaseClass.GetConnection()).Fill(templates);
			// The ORDER BY makes the Number 1 template the first row; the schema has five columns.
			Assert.Equal(new object[] { "Monthly", 5 }, new object[] { templates.Rows[0]["Name"], templates.Columns.Count });

			// Returns 0 while no flags are stored for the pair.
			Assert.Equal(0, AttendanceParamDetailData.FlagExist(param, template));
			AttendanceParamDetailData.InsertParamState(5, 2, param, template);
			// A second call for the same parameter and template replaces the first: FlagExist
			// gives 3 and FlagNotExist gives 4, and the link table still holds one row per pair,
			// two in all.
			AttendanceParamDetailData.InsertParamState(3, 4, param, template);
			AttendanceParamDetailData.InsertParamState(2, 0, param, other);
			Assert.Equal(new long[] { 3, 4, 2 }, new long[] { AttendanceParamDetailData.FlagExist(param, template), AttendanceParamDetailData.FlagNotExist(param, template), AttendanceParamDetailData.FlagExist(param, other) });
			Assert.Equal(2, Read("SELECT * FROM AttParamCalcTemplate").Rows.Count);
			// Mask 5 is 1|4, so Sick and Trip match and Leave (bit 2) does not. The view is sorted
			// by name so the check does not depend on row order.
			DataTable states = AttendanceParamDetailData.GetTableFlag(5);
			states.DefaultView.Sort = "Name";
			Assert.Equal(new object[] { "Sick", "Trip" }, new object[] { states.DefaultView[0]["Name"], states.DefaultView[1]["Name"] });
			Assert.Equal(leave, new AttendanceParamDetailData().GuidTimeState("Leave"));
			// An unknown state name gives 0.
			Assert.Equal(new long[] { 4, 2, 0 }, new long[] { AttendanceParamDetailData.FlagTimeStateG(trip), AttendanceParamDetailData.FlagTimeStateS("Leave"), AttendanceParamDetailData.FlagTimeStateS("None") });
			Assert.Equal("Overtime", AttendanceParamDetailData.NameAttendance(param));
			Assert.Equal("Overtime", new CustomParamListViewItem(AttendanceParamData.GetAttendanceParamsList(param)).Paramnode.Name);

			// Value levels hang on the parameter's link to the template; each write replaces them
			Guid link = (Guid)Read("SELECT GUID FROM AttParamCalcTemplate WHERE CalcTemplateGUID = @p0", template).Rows[0][0];
			ParamLevelNode high = new ParamLevelNode(), low = new ParamLevelNode();
			high.GUID = Guid.NewGuid(); high.ParentGUID = link; high.FromValue = 10; high.ToValue = 20; high.Value = 2.5f;
			low.GUID = Guid.NewGuid(); low.ParentGUID = link; low.FromValue = 0; low.ToValue = 10; low.Value = 1.5f;
			// Written high first, then low, but read back low first, which the assertion below
			// shows as FromValue 0 before 10.
			AttendanceParamValueLevelDataclass.WriteParamLevels(link, new ParamLevelNode[] { high, low });
			ParamLevelNode[] levels = AttendanceParamValueLevelDataclass.GetParamLevels(param, template);
			Assert.Equal(new float[] { 0, 1.5f, 10, 2.5f }, new float[] { levels[0].FromValue, levels[0].Value, levels[1].FromValue, levels[1].Value });
			// This write keeps only high, so the earlier low level is gone.
			AttendanceParamValueLevelDataclass.WriteParamLevels(link, new ParamLevelNode[] { high });
			Assert.Single(AttendanceParamValueLevelDataclass.GetParamLevels(param, template));
			Assert.Empty(AttendanceParamValueLevelDataclass.GetParamLevels(param, other));

			// Under a culture with a decimal comma a fraction is stored whole
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// de-DE writes decimals with a comma. Reading 0.75 back unchanged shows the value
			// keeps its fraction under that culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				low.Value = 0.75f;
				AttendanceParamValueLevelDataclass.WriteParamLevels(link, new ParamLevelNode[] { low });
				Assert.Equal(0.75f, AttendanceParamValueLevelDataclass.GetParamLevels(param, template)[0].Value);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}

			// A write the database refuses (a level whose GUID another template's level holds) keeps the old levels
			Guid otherLink = (Guid)Read("SELECT GUID FROM AttParamCalcTemplate WHERE CalcTemplateGUID = @p0", other).Rows[0][0];
			high.ParentGUID = low.ParentGUID = otherLink;
			AttendanceParamValueLevelDataclass.WriteParamLevels(otherLink, new ParamLevelNode[] { high });
			// Writing low under otherLink clashes with that existing GUID. The call throws, and
			// the removal of otherLink's current levels does not persist, so high is still the
			// only level there.
			Assert.ThrowsAny<SqlException>(() => AttendanceParamValueLevelDataclass.WriteParamLevels(otherLink, new ParamLevelNode[] { low }));
			Assert.Equal(high.GUID, Assert.Single(AttendanceParamValueLevelDataclass.GetParamLevels(param, other)).GUID);
		}

		/// <summary>
		/// Checks how leave settings are saved as name/value pairs per leave type and how they are
		/// parsed back.
		/// </summary>
		[Fact]
		public void LeaveTypeSettings()
		{
			m_Server.Connect();
			Guid annual = Guid.NewGuid(), sick = Guid.NewGuid(), alternative = Guid.NewGuid();
			// Each row is one setting, keyed by a LeaveConfigData name, with its value stored as
			// text.
			DataTable options = new DataTable();
			options.Columns.Add("Name", typeof(string));
			options.Columns.Add("Value", typeof(string));
			options.Rows.Add(LeaveConfigData.YearlyBalance, "1");
			options.Rows.Add(LeaveConfigData.StartBalance_Day, "15");
			options.Rows.Add(LeaveConfigData.AlternativeTimeState, alternative.ToString());
			options.Rows.Add(LeaveConfigData.WarningGetMoreThanBalance, "true");
			options.Rows.Add(LeaveConfigData.GetTrialperiodBalanceFromOldYear, "0");
			options.Rows.Add(LeaveConfigData.HoursOfDay, "420");
			LeaveConfigData.SaveLeaveConfig(annual, options);
			// The same settings are saved for both types so the replace-on-save check below can
			// tell them apart.
			LeaveConfigData.SaveLeaveConfig(sick, options);
			LeaveConfigData.LeaveConfig c = LeaveConfigData.GetLeaveConfig(annual);
			// The text values come back typed: "1" as true, "15" and "420" as numbers, and the
			// GUID string as a Guid.
			Assert.Equal(new object[] { true, 15, 1, alternative, 420 }, new object[] { c.m_YearlyBalance, c.m_StartBalance_Day, c.m_StartBalance_Month, c.m_AlternativeTimeState, c.m_HoursOfDay });
			// Only "1" is true; a saved "0" is read back
			Assert.False(c.m_WarningGetMoreThanBalance);
			Assert.False(c.GetTrialperiodBalanceFromOldYear);

			// A save replaces the type's settings and leaves the other types'
			options.Rows.RemoveAt(0);
			LeaveConfigData.SaveLeaveConfig(annual, options);
			Assert.False(LeaveConfigData.GetLeaveConfig(annual).m_YearlyBalance);
			Assert.Equal(5, LeaveConfigData.GetLeavetConfigOfType(annual).Rows.Count);
			Assert.True(LeaveConfigData.GetLeaveConfig(sick).m_YearlyBalance);
		}

		/// <summary>
		/// Checks pay-month lookups, name choice by text direction, locking, and finding the month
		/// that holds a given day.
		/// </summary>
		[Fact]
		public void PayMonthCalendar()
		{
			m_Server.Connect();
			Guid dec = Guid.NewGuid(), jan = Guid.NewGuid(), feb = Guid.NewGuid();
			string sql = "INSERT INTO month (GUID, Number, Year, Name, LatinName, StartDate, EndDate) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)";
			// Months are inserted out of order so the ordered reads below show that the sorting
			// comes from the query.
			OrganisationTreeTests.Exec(sql, dec, 12, 2024, "Kanun1", "December", new DateTime(2024, 11, 21), new DateTime(2024, 12, 20));
			OrganisationTreeTests.Exec(sql, feb, 2, 2025, "Shubat", "", new DateTime(2025, 1, 21), new DateTime(2025, 2, 20));
			OrganisationTreeTests.Exec(sql, jan, 1, 2025, "Kanun2", "January", new DateTime(2024, 12, 21), new DateTime(2025, 1, 20));
			DateTime start, end;
			Month.GetYearMotnhNum(jan, out start, out end);
			Assert.Equal(new DateTime[] { new DateTime(2024, 12, 21), new DateTime(2025, 1, 20) }, new DateTime[] { start, end });
			// With m_RToL true the Name column is returned.
			Assert.Equal("Kanun2", Month.get_monthname(jan));
			BaseClass.m_RToL = false;
			try
			{
				// With m_RToL false LatinName is returned, but the third month has an empty
				// LatinName and falls back to its Name.
				Assert.Equal(new string[] { "January", "Shubat" }, new string[] { Month.get_monthname(jan), Month.get_monthname(feb) });
			}
			finally
			{
				// Restored to true, which the other assertions in this test rely on.
				BaseClass.m_RToL = true;
			}
			Assert.Equal(jan, new Guid(Month.get_monthGUID("Kanun2")));
			// get_monthGUID returns a string, and an empty one when no month has the name.
			Assert.Equal("", Month.get_monthGUID("None"));

			// A locked month reads back locked; the others stay open
			Assert.Equal("0", Month.get_monthLocked(jan));
			// Lock state is returned as the text "1" or "0", and locking one month leaves the
			// others at "0".
			Assert.True(Month.set_monthLocked(jan));
			Assert.Equal(new string[] { "1", "0" }, new string[] { Month.get_monthLocked(jan), Month.get_monthLocked(feb) });

			DataTable years = Month.GetYearsList();
			Assert.Equal(new object[] { 2024, 2025 }, new object[] { years.Rows[0]["Year"], years.Rows[1]["Year"] });
			DataTable of2025 = Month.GetMonthofYear(2025);
			Assert.Equal(new object[] { "Kanun2", "Shubat" }, new object[] { of2025.Rows[0]["Name"], of2025.Rows[1]["Name"] });
			DataTable last = Month.Getlastmonthoftheyear(2024);
			Assert.Equal(dec, new Guid(last.Rows[0]["GUID"].ToString()));
			Assert.Single(last.Rows);
			Assert.Empty(Month.GetMonthColumns().Rows);
			Assert.True(Month.GetMonthColumns().Columns.Contains("Locked"));

			// The day's month is the one whose dates hold it
			Assert.Equal("Kanun2", Month.GetMonthofDay(new DateTime(2024, 12, 25))["Name"]);
			// This day is the end date of month 12, so the end date counts as part of its own
			// month.
			Assert.Equal("Kanun1", Month.GetMonthofDay(new DateTime(2024, 12, 20))["Name"]);
			// A day outside every month's range gives null rather than a row.
			Assert.Null(Month.GetMonthofDay(new DateTime(2030, 1, 1)));
		}

		/// <summary>
		/// Checks saving a period with its dated links to attendance systems, by DataSet and row by
		/// row, plus replacement, refused saves and deletion.
		/// </summary>
		[Fact]
		public void PeriodSystems()
		{
			m_Server.Connect();
			Guid day = Guid.NewGuid(), night = Guid.NewGuid(), p = Guid.NewGuid(), q = Guid.NewGuid();
			OrganisationTreeTests.Exec("INSERT INTO AttendanceSys (GUID, Number, Code, Name, LatinName) VALUES (@p0, 1, '1', 'Day', 'Day'), (@p1, 2, '2', 'Night', 'Night')", day, night);
			DataTable period = PeriodClass.GetTableSchema();
			period.Rows.Add(p, 1, "1", "Shifts", "Shifts");
			// Link rows hold a GUID, two unset columns, the period, the attendance system and a
			// start date.
			DataTable links = PeriodClass.GetPeriodAttendancesysTableSchema();
			links.Rows.Add(Guid.NewGuid(), null, null, p, night, new DateTime(2025, 3, 1));
			links.Rows.Add(Guid.NewGuid(), null, null, p, day, new DateTime(2025, 1, 1));
			// This link has no attendance system and is not saved, so the read gives two links,
			// not three.
			links.Rows.Add(Guid.NewGuid(), null, null, p, null, new DateTime(2025, 6, 1));
			DataSet ds = new DataSet();
			ds.Tables.Add(period);
			ds.Tables.Add(links);
			Assert.Equal(p, PeriodClass.UpdateInsertPeriodSys(ds));
			Assert.Equal("Shifts", PeriodClass.GetPeriodSysInfo(p).Tables[0].Rows[0]["Name"]);
			// Links come in date order; a link without an attendance system is not saved
			DataTable read = PeriodClass.GetPeriodAttendancesys(p).Tables[0];
			Assert.Equal(new object[] { "Day", new DateTime(2025, 1, 1), "Night" }, new object[] { read.Rows[0]["Name"], read.Rows[0]["Date"], read.Rows[1]["Name"] });
			Assert.Equal(2, read.Rows.Count);

			// Another period, saved row by row
			DataTable other = PeriodClass.GetTableSchema();
			other.Rows.Add(q, 2, "2", "Nights", "Nights");
			PeriodClass.UpdateInsertPeriodSys(other.Rows[0]);
			// Rows.Add returns the new DataRow, which is passed straight to the per-row save for
			// period q.
			PeriodClass.UpdateInsertPeriodSysAttSys(PeriodClass.GetPeriodAttendancesysTableSchema().Rows.Add(Guid.NewGuid(), null, null, q, night, new DateTime(2025, 2, 1)), q);

			// Saving again replaces the period's links; deleting removes the period and its links
			period.Rows[0]["Name"] = "Day shifts";
			// This removes the first link, the one for the Night system; after the save only the
			// Day link remains.
			links.Rows.RemoveAt(0);
			PeriodClass.UpdateInsertPeriodSys(ds);
			Assert.Equal("Day shifts", PeriodClass.GetPeriodSysInfo(p).Tables[0].Rows[0]["Name"]);
			Assert.Single(PeriodClass.GetPeriodAttendancesys(p).Tables[0].Rows);

			// A save the database refuses (a new link without a GUID) keeps the period's links
			DataRow bad = links.NewRow();
			// A link whose GUID is DBNull is refused by the database. The save throws and the
			// period keeps its single existing link.
			bad.ItemArray = new object[] { DBNull.Value, null, null, p, night, new DateTime(2025, 9, 1) };
			links.Rows.InsertAt(bad, 0);
			Assert.ThrowsAny<SqlException>(() => PeriodClass.UpdateInsertPeriodSys(ds));
			Assert.Single(PeriodClass.GetPeriodAttendancesys(p).Tables[0].Rows);
			// Deletion removes period p and its links; period q and its Night link are left as
			// they were.
			Assert.True(PeriodClass.DeletePeriodSys(p));
			Assert.Empty(PeriodClass.GetPeriodSysInfo(p).Tables[0].Rows);
			Assert.Empty(PeriodClass.GetPeriodAttendancesys(p).Tables[0].Rows);
			Assert.Equal("Night", PeriodClass.GetPeriodAttendancesys(q).Tables[0].Rows[0]["Name"]);
		}
	}
}
