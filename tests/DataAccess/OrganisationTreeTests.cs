/*
 * Checks the organisation tree. Departments, classes and jobs are saved as cards, then read back
 * as lists and names, linked from an employee, staffed, deleted, rolled back after a failed save
 * and filtered by the current user's browse rights. Card builds the one-row DataSet that each
 * UpdateInsertCard takes. Exec sends plain SQL for rows these data classes do not write, such as
 * employees and Security entries. UpdateInsertCard returns the card's GUID on success and
 * Guid.Empty on failure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess;
using Xunit;

namespace Tests.DataAccess
{
	[Collection("Database")]
	public class OrganisationTreeTests
	{
		private readonly SqlServerFixture m_Server;

		public OrganisationTreeTests(SqlServerFixture server)
		{
			m_Server = server;
		}

		/// <summary>
		/// A card as the tree screens fill it: one row in the class's own schema table.
		/// </summary>
		public static DataSet Card(DataTable schema, Guid guid, Guid parent, int number, object name, string code)
		{
			// Values go in by position, so the schema's columns must line up with these six values
			// in order; the Latin name is the name with " (en)" appended.
			schema.Rows.Add(guid, parent, number, name, name + " (en)", code);
			DataSet ds = new DataSet();
			// A DataTable can belong to only one DataSet, so each call needs a schema table that
			// is not yet in one, such as a fresh one from GetTableSchema.
			ds.Tables.Add(schema);
			return ds;
		}

		/// <summary>
		/// Runs SQL the host's other screens (employee card, security) would send.
		/// </summary>
		public static void Exec(string sql, params object[] values)
		{
			SqlCommand cmd = new SqlCommand(sql, (SqlConnection)BaseClass.GetConnection());
			for(int i = 0; i < values.Length; i++)
				cmd.Parameters.AddWithValue("@p" + i, values[i]);
			cmd.ExecuteNonQuery();
		}

		[Fact]
		public void DepartmentsClassesAndJobs()
		{
			m_Server.Connect();
			DepartmentData dep = new DepartmentData();
			Guid head = Guid.NewGuid(), sales = Guid.NewGuid(), emp = Guid.NewGuid();
			Assert.Equal(head, dep.UpdateInsertCard(Card(DepartmentData.GetTableSchema(), head, Guid.Empty, 1, "Head office", "10")));
			Assert.Equal(sales, dep.UpdateInsertCard(Card(DepartmentData.GetTableSchema(), sales, head, 2, "Sales", "101")));
			DataTable tree = dep.GetDepartmentsList().Tables[DbConst.Tables.DepartmentHeerarchy];
			Assert.Equal(2, tree.Rows.Count);
			// The list builds CodeName as code, " - " and name, and LenCode as the code's length,
			// which is 3 for "101".
			Assert.Equal("10 - Head office", tree.Rows[0]["CodeName"]);
			Assert.Equal(head, tree.Rows[1]["ParentGUID"]);
			Assert.Equal(3, tree.Rows[1]["LenCode"]);
			Assert.Equal("Sales", dep.GetCard(sales).Tables[DbConst.Tables.DepartmentHeerarchy].Rows[0]["Name"]);
			Assert.Equal(2, DepartmentData.GetDepartmentList().Count);
			Assert.Equal("Sales", DepartmentData.DepName(sales));
			// fDepname looks a department up by its name and returns the name of its parent.
			Assert.Equal("Head office", DepartmentData.fDepname("Sales"));

			Guid cls = Guid.NewGuid(), job = Guid.NewGuid();
			Assert.Equal(cls, ClassData.UpdateInsertCard(Card(ClassData.GetTableSchema(), cls, Guid.Empty, 1, "Grade A", "1")));
			Assert.Equal(job, JobsData.UpdateInsertCard(Card(JobsData.GetTableSchema(), job, Guid.Empty, 1, "Clerk", "7")));
			Assert.Equal("1 - Grade A", new ClassData().GetClasssList().Tables[DbConst.Tables.Class].Rows[0]["CodeName"]);
			Assert.Equal("7 - Clerk", new JobsData().GetJobssList().Tables[DbConst.Tables.Jobs].Rows[0]["CodeName"]);
			Assert.Equal("Grade A", ClassData.GetClassList()[0].Name);
			Assert.Equal("Clerk", JobsData.GetJobsList()[0].Name);
			Assert.Equal("Grade A", ClassData.DepName(cls));
			Assert.Equal("Clerk", JobsData.DepName(job));
			Assert.Single(ClassData.GetCard(cls).Tables[0].Rows);

			Exec("INSERT INTO Employee (GUID, Code, Name, DepartmentGUID, ClassGuid, JobsGuid) VALUES (@p0, '1', 'Sami', @p1, @p2, @p3)", emp, sales, cls, job);
			// DepGuid reads from the employee row the GUID of its department, class or job.
			Assert.Equal(sales, DepartmentData.DepGuid(emp));
			Assert.Equal(cls, ClassData.DepGuid(emp));
			Assert.Equal(job, JobsData.DepGuid(emp));

			// Staffing of a department: saved again under the same GUID it is replaced
			DataTable staff = new DataTable();
			foreach(string c in new string[] { "GUID", "DepartmentGUID", "JobGUID", "CertificateGUID", "SpecializationGUID" })
				staff.Columns.Add(c, typeof(Guid));
			staff.Columns.Add("Personnel", typeof(int));
			DataRow r = staff.Rows.Add(Guid.NewGuid(), sales, job, Guid.NewGuid(), Guid.NewGuid(), 3);
			DepartmentPersonnelData.UpdateInsertDepartmentPersonnel(r);
			r["Personnel"] = 5;
			DepartmentPersonnelData.UpdateInsertDepartmentPersonnel(r);
			DataTable saved = new DataTable();
			new SqlDataAdapter("SELECT DepartmentGUID, Personnel FROM DepartmentPersonnel", (SqlConnection)BaseClass.GetConnection()).Fill(saved);
			Assert.Single(saved.Rows);
			// The second save under the same GUID replaces the first, leaving one row with 5.
			Assert.Equal(5, saved.Rows[0]["Personnel"]);

			Assert.True(dep.DeleteCard(sales));
			Assert.True(ClassData.DeleteCard(cls));
			Assert.True(JobsData.DeleteCard(job));
			Assert.Empty(dep.GetCard(sales).Tables[0].Rows);
			Assert.Equal("", ClassData.DepName(cls));
			// After a delete, name lookups give an empty string and lists leave the row out.
			Assert.Empty(JobsData.GetJobsList());
		}

		[Fact]
		public void FailedSaveRollsBackAndReturnsEmpty()
		{
			m_Server.Connect();
			DepartmentData dep = new DepartmentData();
			Guid g = Guid.NewGuid();
			dep.UpdateInsertCard(Card(DepartmentData.GetTableSchema(), g, Guid.Empty, 1, "Finance", "20"));
			// A card without a name fails in the procedure after the old row was deleted
			Assert.Equal(Guid.Empty, dep.UpdateInsertCard(Card(DepartmentData.GetTableSchema(), g, Guid.Empty, 1, DBNull.Value, "21")));
			// The class and job saves fail the same way and also return Guid.Empty.
			Assert.Equal(Guid.Empty, ClassData.UpdateInsertCard(Card(ClassData.GetTableSchema(), g, Guid.Empty, 1, DBNull.Value, "21")));
			Assert.Equal(Guid.Empty, JobsData.UpdateInsertCard(Card(JobsData.GetTableSchema(), g, Guid.Empty, 1, DBNull.Value, "21")));
			// The rollback restores the department's old name and code.
			Assert.Equal("Finance", DepartmentData.DepName(g));
			Assert.Equal("20", dep.GetDepartmentsList().Tables[0].Rows[0]["Code"]);
		}

		[Fact]
		public void TreeShowsOnlyWhatTheUserMayBrowse()
		{
			m_Server.Connect();
			DepartmentData dep = new DepartmentData();
			Guid a = Guid.NewGuid(), b = Guid.NewGuid(), c = Guid.NewGuid();
			dep.UpdateInsertCard(Card(DepartmentData.GetTableSchema(), a, Guid.Empty, 1, "A", "1"));
			dep.UpdateInsertCard(Card(DepartmentData.GetTableSchema(), b, Guid.Empty, 2, "B", "2"));
			dep.UpdateInsertCard(Card(DepartmentData.GetTableSchema(), c, Guid.Empty, 3, "C", "3"));
			Exec("INSERT INTO Security (GUID, BrowseFlag) VALUES (@p0, 6)", a);
			Exec("INSERT INTO Security (GUID, BrowseFlag) VALUES (@p0, 1)", b);

			BaseClass.UserInfo user = BaseClass.GetCurrentUserInfo();
			user.m_AllRec = false;
			// With flag 4, only the department stored with BrowseFlag 6 shows; the one stored with
			// 1 and the one without a Security row do not. Flag 0 shows none, and m_AllRec set to
			// true shows all three.
			user.m_Flag = 4;
			DataTable tree = dep.GetDepartmentsList().Tables[0];
			Assert.Single(tree.Rows);
			Assert.Equal(a, tree.Rows[0]["GUID"]);
			user.m_Flag = 0;
			Assert.Empty(dep.GetDepartmentsList().Tables[0].Rows);
			user.m_AllRec = true;
			Assert.Equal(3, dep.GetDepartmentsList().Tables[0].Rows.Count);
		}
	}
}
