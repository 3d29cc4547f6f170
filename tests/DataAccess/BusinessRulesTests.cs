/*
 * Checks record navigation and numbering over the department table and the month list against the
 * shared test server. Rows are saved through the same card path the screens use. Navigator and
 * DbTools are then asked for first, last, next, previous and numbered records, with and without a
 * where clause, and again after the current user's browse rights are narrowed. The counts and
 * numbers asserted assume the tables hold only what each test writes after Connect.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Business;
using DataAccess;
using Xunit;

namespace Tests.DataAccess
{
	[Collection("Database")]
	public class BusinessRulesTests
	{
		private readonly SqlServerFixture m_Server;

		public BusinessRulesTests(SqlServerFixture server)
		{
			m_Server = server;
		}

		/// <summary>
		/// Saves a root department through DepartmentData, as its card does.
		/// </summary>
		public static Guid SaveDepartment(int number, string name, string code)
		{
			// A fresh schema table is fetched on every call because Card adds it to a new DataSet.
			return new DepartmentData().UpdateInsertCard(OrganisationTreeTests.Card(DepartmentData.GetTableSchema(), Guid.NewGuid(), Guid.Empty, number, name, code));
		}

		[Fact]
		public void NavigationEndsWhereClauseAndSecurity()
		{
			string db = m_Server.Connect();
			string table = DbConst.Tables.DepartmentHeerarchy;
			Guid d10 = SaveDepartment(1, "Sales", "10"), d20 = SaveDepartment(2, "Stores", "20"), d11 = SaveDepartment(3, "Export", "11");
			Business.Navigator n = new Business.Navigator();
			// The three records get numbers 1, 2 and 3 in save order, so with no filter the first
			// is the one numbered 1 and the last the one numbered 3.
			global::DataAccess.Navigator.NavigatorRec first = n.GetFirstRec(table, null, "", false);
			global::DataAccess.Navigator.NavigatorRec last = n.GetLastRec(table, first, "", false);
			Assert.Equal(new object[] { d10, 1L, d11, 3L }, new object[] { first.m_Guid, first.m_Number, last.m_Guid, last.m_Number });
			// Stepping past either end gives a record whose GUID is Guid.Empty rather than an
			// exception.
			Assert.Equal(Guid.Empty, n.GetPrevRec(table, first, "", false).m_Guid);
			Assert.Equal(Guid.Empty, n.GetNextRec(table, last, "", false).m_Guid);
			Assert.Equal(d20, n.GetNextRec(table, first, "", false).m_Guid);

			// The where clause keeps codes 10 and 11 only
			string where = "Code LIKE '1%'";
			Assert.Equal(d11, n.GetNextRec(table, first, where, false).m_Guid);
			// Number 2 belongs to the record with code 20, which the filter excludes, so an empty
			// record comes back; without the filter it is found.
			Assert.Equal(Guid.Empty, n.GetRecOfNum(table, 2, where, false).m_Guid);
			Assert.Equal(d20, n.GetRecOfNum(table, 2, "", false).m_Guid);
			// GetNewNum gives one past the highest number that matches the condition: a highest
			// number of 3 gives 4, the code 20 record numbered 2 gives 3, and no match gives 1.
			Assert.Equal(4, DbTools.GetNewNum(table, ""));
			Assert.Equal(3, DbTools.GetNewNum(table, "Code = '20'"));
			Assert.Equal(1, DbTools.GetNewNum(table, "Code = '99'"));
			// An unknown GUID has number 0.
			Assert.Equal(0, n.GetNumberOfGUID(table, Guid.NewGuid()));
			using (SqlConnection cloud = new SqlConnection(m_Server.ConnectionString(db)))
			{
				cloud.Open();
				// The cloud variant uses an open connection supplied by the caller instead of the
				// shared one.
				Assert.Equal(2, n.GetNumberOfGUID_FromCloud(table, d20, cloud));
			}

			// A user who may not see all records walks only those his flag opens
			OrganisationTreeTests.Exec("INSERT INTO Security (GUID, BrowseFlag) VALUES (@p0, @p1)", d20, 6L);
			OrganisationTreeTests.Exec("INSERT INTO Security (GUID, BrowseFlag) VALUES (@p0, @p1)", d11, 1L);
			// With flag 2, the record stored with BrowseFlag 6 is walked, while the one stored
			// with 1 and the one with no Security row are skipped, so first and last are the same
			// record.
			BaseClass.GetCurrentUserInfo().m_AllRec = false;
			BaseClass.GetCurrentUserInfo().m_Flag = 2;
			Assert.Equal(d20, n.GetFirstRec(table, null, "", false).m_Guid);
			Assert.Equal(d20, n.GetLastRec(table, null, "", false).m_Guid);
			// Passing true as the last argument returns the first record without the browse
			// filter.
			Assert.Equal(d10, n.GetFirstRec(table, null, "", true).m_Guid);
		}

		[Fact]
		public void MonthsOfOneYearOrOfAll()
		{
			m_Server.Connect();
			Guid dec = Guid.NewGuid(), jan = Guid.NewGuid();
			OrganisationTreeTests.Exec("INSERT INTO month (GUID, Number, Year, Name, StartDate, EndDate) VALUES (@p0, 12, 2024, 'Dec', @p1, @p2)", dec, new DateTime(2024, 12, 1), new DateTime(2024, 12, 31));
			OrganisationTreeTests.Exec("INSERT INTO month (GUID, Number, Year, Name, StartDate, EndDate) VALUES (@p0, 1, 2025, 'Jan', @p1, @p2)", jan, new DateTime(2025, 1, 1), new DateTime(2025, 1, 31));
			WorkingHierarchyBusiness.TMonth months = new WorkingHierarchyBusiness.TMonth();
			// A non-zero year returns only the months of that year; 0 returns every month.
			DataTable year = months.GetList(2025).Tables[0];
			Assert.Equal(jan, new Guid(year.Rows[0]["GUID"].ToString()));
			Assert.Single(year.Rows);
			Assert.Equal(2, months.GetList(0L).Tables[0].Rows.Count);
		}
	}
}
