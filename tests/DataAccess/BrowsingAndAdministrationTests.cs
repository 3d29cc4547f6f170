/*
 * Tests data-access queries on an employee tree, recorder settings, live connections, maintenance
 * and cached schemas. The first test builds Sales with the children Export and Local, a supervisor
 * Boss and his employees. It then checks the grouped browsing data sets, employee detail,
 * filtering, daily evaluations and the effect of a user's browse flag.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess;
using Xunit;

namespace Tests.DataAccess
{
	[Collection("Database")]
	public class BrowsingAndAdministrationTests
	{
		private readonly SqlServerFixture m_Server;

		public BrowsingAndAdministrationTests(SqlServerFixture server)
		{
			m_Server = server;
		}

		/// <summary>
		/// Reads one column of every row, in row order, to compare with an expected array.
		/// </summary>
		private static object[] Column(DataTable t, string name)
		{
			object[] values = new object[t.Rows.Count];
			for(int i = 0; i < values.Length; i++)
				values[i] = t.Rows[i][name];
			return values;
		}

		[Fact]
		public void DepartmentsEmployeesAndDailyEvaluation()
		{
			m_Server.Connect();
			Guid sales = BusinessRulesTests.SaveDepartment(1, "Sales", "1");
			Guid export = new DepartmentData().UpdateInsertCard(OrganisationTreeTests.Card(DepartmentData.GetTableSchema(), Guid.NewGuid(), sales, 2, "Export", "12"));
			Guid local = new DepartmentData().UpdateInsertCard(OrganisationTreeTests.Card(DepartmentData.GetTableSchema(), Guid.NewGuid(), sales, 3, "Local", "3"));
			Guid boss = TimeStateAndAttendanceTests.Employee("1", "Boss", sales, null);
			Guid ann = TimeStateAndAttendanceTests.Employee("2", "Ann", export, boss);
			Guid bob = TimeStateAndAttendanceTests.Employee("10", "Bob", export, boss);
			TimeStateAndAttendanceTests.Employee("3", "Cy", local, null);

			DataSet root = EmpWebInfoData.GetDirectAccGroup(Guid.Empty);
			Assert.Equal(new object[] { "Sales" }, Column(root.Tables[0], "Name"));
			// For the empty Guid, table 3 holds one row with an empty GUID and an empty name.
			Assert.Equal(new object[] { Guid.Empty, "" }, new object[] { root.Tables[3].Rows[0]["GUID"], root.Tables[3].Rows[0]["Name"] });
			DataSet group = EmpWebInfoData.GetDirectAccGroup(sales);
			// Local comes before Export, which follows neither their Number order nor the text
			// order of their codes 3 and 12.
			Assert.Equal(new object[] { "Local", "Export" }, Column(group.Tables[0], "Name"));
			// Table 1 lists employees of the department itself: only Boss for Sales, while Cy, in
			// Local, does not appear.
			Assert.Equal(new object[] { "Boss" }, Column(group.Tables[1], "Name"));
			Assert.Empty(group.Tables[2].Rows);
			Assert.Equal(new object[] { "Sales" }, Column(group.Tables[3], "Name"));
			group = EmpWebInfoData.GetDirectAccGroup(export);
			// Ann, code 2, comes before Bob, code 10.
			Assert.Equal(new object[] { "Ann", "Bob" }, Column(group.Tables[1], "Name"));
			Assert.Equal(new object[] { "Sales" }, Column(group.Tables[2], "Name"));

			Guid day = Guid.NewGuid(), shifts = Guid.NewGuid();
			OrganisationTreeTests.Exec("INSERT INTO AttendanceSys (GUID, Number, Code, Name) VALUES (@p0, 1, '1', 'Day')", day);
			OrganisationTreeTests.Exec("INSERT INTO PeriodSys (GUID, Number, Code, Name) VALUES (@p0, 1, '1', 'Shifts')", shifts);
			OrganisationTreeTests.Exec("INSERT INTO EmpAttendanceSys (GUID, EmpGUID, AttendanceSysGUID, Date) VALUES (@p0, @p1, @p2, @p3)", Guid.NewGuid(), ann, shifts, new DateTime(2025, 2, 1));
			OrganisationTreeTests.Exec("INSERT INTO EmpAttendanceSys (GUID, EmpGUID, AttendanceSysGUID, Date) VALUES (@p0, @p1, @p2, @p3)", Guid.NewGuid(), ann, day, new DateTime(2025, 1, 1));
			DataSet detail = EmpWebInfoData.GetDetailOfAcc(ann);
			Assert.Equal(new object[] { "2 - Ann" }, Column(detail.Tables[0], "CodeName"));
			Assert.Equal(new object[] { "Export" }, Column(detail.Tables[1], "Name"));
			// Ann's systems come from AttendanceSys and PeriodSys alike.
			Assert.Equal(new object[] { "Day", "Shifts" }, Column(detail.Tables[2], "Name"));

			DataTable filter = new DataTable();
			foreach(string c in new string[] { "Name", "Code", "CardNum" })
				filter.Columns.Add(c, typeof(string));
			filter.Columns.Add("DepartmentGuid", typeof(Guid));
			// DepartmentGuid alone selects Export's two employees, and the second argument names
			// the returned table.
			DataTable found = EmployeeFilter.GetTable(filter.Rows.Add(null, null, null, export), "Found");
			Assert.Equal(new object[] { "Found", 2 }, new object[] { found.TableName, found.Rows.Count });
			// The CardNum filter C10 finds only Bob, whose code is 10.
			Assert.Equal(new object[] { bob }, Column(EmployeeFilter.GetTable(filter.Rows.Add(null, null, "C10", null), "Found"), "GUID"));

			// A supervisor evaluates his own employees daily; one value a day, the latest kept
			Guid discipline = Guid.NewGuid(), speed = Guid.NewGuid();
			OrganisationTreeTests.Exec("INSERT INTO AttendanceParam (GUID, Name) VALUES (@p0, 'Discipline'), (@p1, 'Speed')", discipline, speed);
			OrganisationTreeTests.Exec("INSERT INTO AttParamCalcTemplate (GUID, AttParamGUID, CalcTemplateGUID, Type) VALUES (@p0, @p1, @p2, 12), (@p3, @p1, @p4, 12), (@p5, @p6, @p2, NULL)",
				Guid.NewGuid(), discipline, Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), speed);
			// Speed's only template has a NULL Type, so only Discipline is offered for daily
			// evaluation.
			Assert.Equal(new object[] { "Discipline" }, Column(EmpWebInfoData.GetDaielyAttParam().Tables[0], "Name"));
			DateTime today = new DateTime(2025, 3, 2, 9, 30, 0);
			Assert.True(EmpWebInfoData.SetDaielyAttParam(discipline, ann, today, 3));
			// A second value on the same day replaces the first, so 4 is read back, not 3.
			EmpWebInfoData.SetDaielyAttParam(discipline, ann, today.AddHours(5), 4);
			DataTable evaluation = EmpWebInfoData.GetEmpsPerformanceEvaluationOfSupervisor(boss, discipline, today).Tables[0];
			// Only Boss's employees are listed; Bob has no value and gets DBNull.
			Assert.Equal(new object[] { "Ann", "Bob" }, Column(evaluation, "Name"));
			Assert.Equal(new object[] { 4, DBNull.Value }, Column(evaluation, "Value"));
			// Values are kept per day and per parameter, so the next day and Speed both give
			// DBNull.
			Assert.Equal(DBNull.Value, EmpWebInfoData.GetEmpsPerformanceEvaluationOfSupervisor(boss, discipline, today.AddDays(1)).Tables[0].Rows[0]["Value"]);
			Assert.Equal(DBNull.Value, EmpWebInfoData.GetEmpsPerformanceEvaluationOfSupervisor(boss, speed, today).Tables[0].Rows[0]["Value"]);

			// A user who may not browse every department sees those his flag opens
			OrganisationTreeTests.Exec("INSERT INTO Security (GUID, BrowseFlag) VALUES (@p0, 6)", export);
			BaseClass.GetCurrentUserInfo().m_AllRec = false;
			BaseClass.GetCurrentUserInfo().m_Flag = 2;
			// Export has a Security row with BrowseFlag 6 and Local has none; with AllRec off and
			// flag 2, only Export is listed.
			Assert.Equal(new object[] { "Export" }, Column(EmpWebInfoData.GetDirectAccGroup(sales).Tables[0], "Name"));
		}

		[Fact]
		public void RecorderSettings()
		{
			m_Server.Connect();
			Guid gate = Guid.NewGuid(), store = Guid.NewGuid();
			OrganisationTreeTests.Exec("INSERT INTO Recorder (GUID, Name, Setting) VALUES (@p0, 'Gate', 'old'), (@p1, 'Store', 'old')", gate, store);
			Recorder_FTA_Settings settings = new Recorder_FTA_Settings();
			settings.m_IpAddress = "10.0.0.5";
			Assert.True(Recorder_coder_Settings.UpdateRecorders(gate, settings.ToString()));
			// A null setting is stored as an empty string, as the read below shows.
			Recorder_coder_Settings.UpdateRecorders(store, null);
			DataTable read = TimeStateAndAttendanceTests.Read("SELECT Setting FROM Recorder ORDER BY Name");
			Recorder_FTA_Settings back = new Recorder_FTA_Settings();
			back.loadFromString((string)read.Rows[0][0]);
			Assert.Equal(new object[] { "10.0.0.5", "" }, new object[] { back.m_IpAddress, read.Rows[1][0] });
		}

		[Fact]
		public void ConnectionsAndMaintenance()
		{
			string db = m_Server.Connect();
			// Logs in as clerk on a separate connection; with pooling off, this object is one
			// server session, so killing that session breaks it.
			using(SqlConnection clerk = new SqlConnection(m_Server.ConnectionString(db).Replace("User id=sa", "User id=clerk") + ";Pooling=false"))
			{
				clerk.Open();
				DataTable connections = ToolsData.GetCurrentConnections();
				DataRow[] clerks = connections.Select("loginame = 'clerk'");
				Assert.Single(clerks);
				// Killing the first sa session returns false.
				Assert.False(ToolsData.KillConnection((short)connections.Select("loginame = 'sa'")[0]["spid"]));
				Assert.True(ToolsData.KillConnection((short)clerks[0]["spid"]));
				// After the kill, the clerk connection fails on its next command.
				Assert.ThrowsAny<Exception>(() => new SqlCommand("SELECT 1", clerk).ExecuteScalar());
				Assert.Empty(ToolsData.GetCurrentConnections().Select("loginame = 'clerk'"));
			}

			// Repeated attendance systems of an employee (same system, same date) are kept once
			Guid ann = Guid.NewGuid(), bob = Guid.NewGuid(), day = Guid.NewGuid();
			string sql = "INSERT INTO EmpAttendanceSys (GUID, EmpGUID, AttendanceSysGUID, Date) VALUES (@p0, @p1, @p2, @p3)";
			// Ann gets three rows for day 1 and one for day 2, and Bob one for day 1; the
			// maintenance keeps one of Ann's three, which leaves 3 rows.
			foreach(object[] row in new object[][] { new object[] { ann, 1 }, new object[] { ann, 1 }, new object[] { ann, 1 }, new object[] { ann, 2 }, new object[] { bob, 1 } })
				OrganisationTreeTests.Exec(sql, Guid.NewGuid(), row[0], day, new DateTime(2025, 1, (int)row[1]));
			Assert.True(Maintenance.prcMaintenance_DelRepeatedEmpAttSys());
			Assert.Equal(3, TimeStateAndAttendanceTests.Read("SELECT * FROM EmpAttendanceSys").Rows.Count);
		}

		[Fact]
		public void AccountingTableSchemasCached()
		{
			m_Server.Connect();
			Assert.True(TableSchema.FillAllTablesSchema());
			// All 14 accounting tables are loaded as schemas with no rows.
			Assert.Equal(14, TableSchema.m_AllTables.Tables.Count);
			DataTable notes = TableSchema.m_AllTables.Tables["NotePayable"];
			Assert.True(notes.Columns.Contains("GUID"));
			Assert.Empty(notes.Rows);
		}
	}
}
