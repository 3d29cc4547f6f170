using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using DataAccess;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Starts the SQL Server stand-in (stubs/SqlServer) on a free port with a fresh data folder and
	/// the schema script, for the tests of the "Database" collection.
	/// </summary>
	public class SqlServerFixture : IDisposable
	{
		public static readonly string Root = FindRoot();
		public readonly int Port;
		private readonly string m_Folder;
		private readonly Process m_Server;

		public SqlServerFixture()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			Port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			m_Folder = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(m_Folder);
			string dll = Path.Combine(Root, "stubs", "SqlServer", "bin", "Debug", "net10.0", "SqlServer.dll");
			string script = Path.Combine(Root, "DataAccess", "sql", "Database.sql");
			ProcessStartInfo psi = new ProcessStartInfo("dotnet", "\"" + dll + "\" " + Port + " \"" + m_Folder + "\" \"" + script + "\"");
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			m_Server = Process.Start(psi);
			string line;
			while((line = m_Server.StandardOutput.ReadLine()) != null && !line.StartsWith("listening"))
			{
			}
			if(line == null)
				throw new InvalidOperationException("the SQL Server stand-in did not start");
		}

		public string ConnectionString(string database)
		{
			return "data source=127.0.0.1," + Port + ";initial catalog=" + database + ";User id=sa;password=x;Connect Timeout=5";
		}

		/// <summary>
		/// Sets the shared connection to a new, empty database made from the schema script, and an
		/// administrator as the current user, as the host program does after its login.
		/// </summary>
		public string Connect()
		{
			string db = "Db" + Guid.NewGuid().ToString("N");
			BaseClass.SetCurrentDatabaseType(BaseClass.DataBaseType.SQLServer);
			BaseClass.SetConnectionString(ConnectionString(db));
			BaseClass.UserInfo user = new BaseClass.UserInfo();
			user.m_Name = "admin";
			user.m_Guid = Guid.NewGuid();
			user.m_Admin = true;
			user.m_AllRec = true;
			BaseClass.SetCurrentUserInfo(user);
			return db;
		}

		public void Dispose()
		{
			BaseClass.CloseConnection();
			try { m_Server.Kill(); } catch(InvalidOperationException) { }
			m_Server.WaitForExit(5000);
			Directory.Delete(m_Folder, true);
		}

		private static string FindRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while(!File.Exists(Path.Combine(dir, "HrClient.sln")))
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			return dir;
		}
	}

	[CollectionDefinition("Database")]
	public class DatabaseCollection : ICollectionFixture<SqlServerFixture>
	{
	}
}
