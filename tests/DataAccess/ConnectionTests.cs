/*
 * Connects to the test server through BaseClass's connection settings and lists its databases. It
 * also checks that connecting to a port with nothing listening fails cleanly and leaves the shared
 * connection usable by the next good string.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DataAccess;
using Xunit;

namespace Tests.DataAccess
{
	[Collection("Database")]
	public class ConnectionTests
	{
		private readonly SqlServerFixture m_Server;

		public ConnectionTests(SqlServerFixture server)
		{
			m_Server = server;
		}

		/// <summary>
		/// Integrated = 1 yields a login with user id and password, as ConnectionSettings shows;
		/// the short timeout keeps the failing connect quick.
		/// </summary>
		private static BaseClass.ConnectionInfo Info(int port, string database)
		{
			BaseClass.ConnectionInfo info = new BaseClass.ConnectionInfo();
			info.ServerName = "127.0.0.1," + port;
			info.DataBaseName = database;
			info.userName = "sa";
			info.password = "x";
			info.Integrated = 1;
			info.TimeOut = 5;
			return info;
		}

		[Fact]
		public void ConnectAndListDatabases()
		{
			string result;
			Assert.True(Info(m_Server.Port, "Alpha").TestConnection(out result));
			// Success is signalled by true and an empty result text; a failure returns false with
			// a message.
			Assert.Equal("", result);

			Assert.True(BaseClass.SetConnectionString(m_Server.ConnectionString("Beta")));
			Assert.Equal(ConnectionState.Open, BaseClass.GetConnection().State);
			Assert.Equal("Beta", BaseClass.GetConnection().Database);

			DataTable list = new OpenData().GetDatabasesList(Info(m_Server.Port, "Alpha"));
			string[] names = list.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).ToArray();
			Assert.Contains("Alpha", names);
			Assert.Contains("Beta", names);
		}

		[Fact]
		public void NoServerOnThePort()
		{
			// Binding port 0 takes a free port from the system, and stopping the listener frees
			// it, so nothing answers there.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			string result;
			Assert.False(Info(port, "Alpha").TestConnection(out result));
			Assert.NotEqual("", result);

			// After a failed connect, a correct string connects.
			Assert.ThrowsAny<Exception>(() => BaseClass.SetConnectionString("data source=127.0.0.1," + port + ";initial catalog=Beta;User id=sa;password=x;Connect Timeout=5"));
			Assert.True(BaseClass.SetConnectionString(m_Server.ConnectionString("Beta")));
			Assert.Equal("Beta", BaseClass.GetConnection().Database);
		}
	}
}
