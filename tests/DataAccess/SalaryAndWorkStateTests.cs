using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using DataAccess;
using Microsoft.Win32;
using Xunit;

namespace Tests.DataAccess
{
	[Collection("Database")]
	public class SalaryAndWorkStateTests
	{
		private readonly SqlServerFixture m_Server;

		public SalaryAndWorkStateTests(SqlServerFixture server)
		{
			m_Server = server;
		}

		private static DataTable Read(string sql)
		{
			DataTable t = new DataTable();
			new SqlDataAdapter(sql, (SqlConnection)BaseClass.GetConnection()).Fill(t);
			return t;
		}

		[Fact]
		public void DegreesCertificatesAndSalariesSeededFromXml()
		{
			m_Server.Connect();
			string folder = Path.Combine(Path.GetTempPath(), "script-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(folder, "InitData"));
			string d1 = "00000000-0000-0000-0000-0000000000d1", d2 = "00000000-0000-0000-0000-0000000000d2";
			string c1 = "00000000-0000-0000-0000-0000000000c1", s1 = "00000000-0000-0000-0000-0000000000a1";
			File.WriteAllText(Path.Combine(folder, "InitData", "syria.xml"),
				"<Salary Country=\"syria\">" +
				"<Degree><GUID>" + d1 + "</GUID><Code>1</Code><Name>First</Name><LatinName>First</LatinName><Minimum>100</Minimum><Maximum>900</Maximum><Notes>n</Notes><Number>1</Number></Degree>" +
				"<Degree><GUID>" + d2 + "</GUID><Code>2</Code><Name>Second</Name><LatinName>Second</LatinName><Minimum>50</Minimum><Maximum>500</Maximum><Notes></Notes><Number>2</Number></Degree>" +
				"<Certificate><GUID>" + c1 + "</GUID><Code>1</Code><Name>Licence</Name><LatinName>Licence</LatinName><Number>1</Number></Certificate>" +
				"<DegreeSalary><GUID>" + s1 + "</GUID><DegreeGUID>" + d1 + "</DegreeGUID><CertificateGUID>" + c1 + "</CertificateGUID><StartSalary>1500</StartSalary><Number>1</Number></DegreeSalary>" +
				"</Salary>");
			try
			{
				OptionsAndSettingsTests.WithRegistryRoot(delegate
				{
					Registry.CurrentUser.CreateSubKey(WindowsReg.SOFTWARE + "\\" + WindowsReg.PROGRAMROOTE + "\\" + WindowsReg.DEVELOPMENT)
						.SetValue(WindowsReg.DATASCRIPTPATH, folder);
					XmlSystemSalary.InitializeDataBase();
				});
			}
			finally
			{
				Directory.Delete(folder, true);
			}
			Assert.Equal("First", DegreeSalary.GetName(DbConst.Tables.Degree, d1));
			Assert.Equal("Licence", DegreeSalary.GetName(DbConst.Tables.Certificate, c1));
			Assert.Equal("", DegreeSalary.GetName(DbConst.Tables.Degree, Guid.NewGuid().ToString()));
			DataTable salary = Read("SELECT * FROM DegreeSalary");
			Assert.Equal(1500.0, salary.Rows[0]["StartSalary"]);
			Assert.Equal(new Guid(d1), salary.Rows[0]["DegreeGUID"]);

			// The reference screens save their whole table: changed rows are upserted, deleted removed
			DataTable degrees = Read("SELECT * FROM Degree ORDER BY Number");
			degrees.Rows[0]["Maximum"] = 1000;
			degrees.Rows[1].Delete();
			Degree.SaveDegree(degrees);
			DataTable certificates = Read("SELECT * FROM Certificate");
			certificates.Rows[0]["Name"] = "Diploma";
			Certificate.SaveCertificate(certificates);
			salary.Rows[0].Delete();
			DegreeSalary.SaveDegreeSalary(salary);
			Assert.Equal(1000, Read("SELECT Maximum FROM Degree").Rows[0][0]);
			Assert.Single(Read("SELECT * FROM Degree").Rows);
			Assert.Equal("Diploma", DegreeSalary.GetName(DbConst.Tables.Certificate, c1));
			Assert.Empty(Read("SELECT * FROM DegreeSalary").Rows);
		}

		[Fact]
		public void WorkStatesAndEmployeesOnDuty()
		{
			m_Server.Connect();
			SqlConnection cn = (SqlConnection)BaseClass.GetConnection();
			DataTable states = WorkState.GetTableSchema();
			Guid hired = Guid.NewGuid(), stopped = Guid.NewGuid(), leave = Guid.NewGuid();
			states.Rows.Add(hired, 1, "1", "Hired", "Hired", true, true, true, true);
			states.Rows.Add(leave, 3, "10", "Unpaid leave", "Unpaid leave", false, false, true, false);
			states.Rows.Add(stopped, 2, "2", "Stopped", "Stopped", false, false, false, false);
			SqlTransaction tr = cn.BeginTransaction();
			WorkState.SaveWorkStates(states, tr);
			tr.Commit();
			DataTable read = WorkState.GetWorkState();
			Assert.Equal(3, read.Rows.Count);
			Assert.Equal(true, read.Select("Code = '1'")[0]["Paid"]);
			Assert.Equal("Hired", WorkState.GetDefaultHirringState()["Name"]);
			Assert.Equal("Stopped", WorkState.GetDefaultStopWorkState()["Name"]);

			Guid sami = Guid.NewGuid(), rana = Guid.NewGuid();
			OrganisationTreeTests.Exec("INSERT INTO Employee (GUID, Code, Name) VALUES (@p0, '1', 'Sami')", sami);
			OrganisationTreeTests.Exec("INSERT INTO Employee (GUID, Code, Name) VALUES (@p0, '2', 'Rana')", rana);
			WorkState.ChangeEmpWorkState(sami, hired, new DateTime(2024, 1, 1));
			WorkState.ChangeEmpWorkState(sami, stopped, new DateTime(2024, 6, 1));
			WorkState.ChangeEmpWorkState(rana, hired, new DateTime(2024, 3, 1));
			DataTable history = WorkState.GetEmpWorkStates(sami);
			Assert.Equal(2, history.Rows.Count);
			Assert.Equal(hired, history.Rows[0]["WorkStateGUID"]);
			Assert.Equal("Stopped", history.Rows[1]["Name"]);

			Assert.Single(WorkState.GetOnEmps(new DateTime(2024, 2, 1), new DateTime(2024, 2, 28)).Rows);
			Assert.Equal(2, WorkState.GetOnEmps(new DateTime(2024, 5, 1), new DateTime(2024, 7, 1)).Rows.Count);
			Assert.Equal("Rana", WorkState.GetOnEmps(new DateTime(2024, 7, 1), new DateTime(2024, 8, 1)).Rows[0]["Name"]);
			Assert.Equal(1, WorkState.GetOnEmpsCount());

			// Entry/exit codes: each save replaces the whole table
			DataTable inOut = new DataTable();
			inOut.Columns.Add("Guid", typeof(Guid));
			foreach(string c in new string[] { "ID", "StateID" })
				inOut.Columns.Add(c, typeof(int));
			foreach(string c in new string[] { "Code", "Name", "LatinName" })
				inOut.Columns.Add(c, typeof(string));
			inOut.Rows.Add(Guid.NewGuid(), 1, 0, "I", "In", "In");
			WorkState.SaveInOutStates(inOut, null);
			inOut.Rows.Add(Guid.NewGuid(), 2, 1, "O", "Out", "Out");
			WorkState.SaveInOutStates(inOut, null);
			Assert.Equal(2, Read("SELECT * FROM InOutState").Rows.Count);
		}
	}
}
