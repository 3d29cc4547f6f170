/*
 * Checks options kept in the database's options table, their cached reads, and the per-user
 * settings kept under the program's registry root. WithRegistryRoot swaps that root for a
 * throwaway one around a test body. The registry test here and the salary seeding test do their
 * registry work inside it. Settings that OptionsData keeps in static fields are saved before and
 * written back after.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using DataAccess;
using Microsoft.Win32;
using Xunit;

namespace Tests.DataAccess
{
	[Collection("Database")]
	public class OptionsAndSettingsTests
	{
		private readonly SqlServerFixture m_Server;

		public OptionsAndSettingsTests(SqlServerFixture server)
		{
			m_Server = server;
		}

		/// <summary>
		/// Points the program's registry root (HKCU\Software\&lt;root&gt;) at a key of its own for the
		/// test, so a real user's settings are left alone; the key is removed after.
		/// </summary>
		public static void WithRegistryRoot(Action test)
		{
			string root = "HRMS-test-" + Guid.NewGuid().ToString("N");
			// Both names are set because WindowsReg and OptionsData each keep their own copy of
			// the root.
			WindowsReg.PROGRAMROOTE = OptionsData.m_HRMS = root;
			try
			{
				test();
			}
			finally
			{
				// The root goes back to the fixed name, not to whatever it held before the call.
				// The false argument keeps the delete quiet when the test never created the key.
				WindowsReg.PROGRAMROOTE = OptionsData.m_HRMS = "HRMS";
				Registry.CurrentUser.OpenSubKey(WindowsReg.SOFTWARE, true).DeleteSubKeyTree(root, false);
			}
		}

		[Fact]
		public void OptionsStoredInTheDatabase()
		{
			m_Server.Connect();
			Guid g = Guid.NewGuid();
			DateTime date = new DateTime(2024, 3, 5);
			Assert.True(OptionsData.SaveInt(42, "Int"));
			// Saving under an existing name overwrites it, so the later read sees 43.
			OptionsData.SaveInt(43, "Int");
			OptionsData.SaveGUID(g, "Guid");
			// A value containing a quote is stored and read back unchanged.
			OptionsData.SaveString("O'Neil", "Str");
			OptionsData.Savedouble(2.5, "Dbl");
			OptionsData.SaveBool(true, "Bool");
			OptionsData.SaveDate(date, "Date");

			Assert.Equal(43, OptionsData.GetInt("Int"));
			Assert.Equal(7, OptionsData.GetInt("Missing", 7));
			Assert.Equal(g, OptionsData.GetGUID("Guid", Guid.Empty));
			Assert.Equal("O'Neil", OptionsData.GetString("Str"));
			Assert.Equal(2.5, OptionsData.Getdouble("Dbl"));
			Assert.True(OptionsData.GetBool("Bool"));
			Assert.Equal(date, OptionsData.GetDate("Date"));
			// An absent option reads as its default, which is written back
			Assert.True(OptionsData.GetBool("NewBool", true));
			// The written-back default reads back as the text True.
			Assert.Equal("True", OptionsData.GetString("NewBool"));

			// The host loads the options table once into the cache
			DataTable cache = new DataTable();
			// The cache is filled after every save above, so it holds all of them, including the
			// written-back default.
			new SqlDataAdapter("select * from options", (SqlConnection)BaseClass.GetConnection()).Fill(cache);
			CashingData.m_Options = cache;
			try
			{
				Assert.Equal(43, OptionsData.GetInt_FromCash("Int", 0));
				Assert.Equal(5, OptionsData.GetInt_FromCash("Missing", 5));
				Assert.Equal("O'Neil", OptionsData.GetString_FromCash("Str"));
				Assert.Equal(date, OptionsData.GetDate_FromCash("Date"));
				Assert.True(OptionsData.GetBool_FromCash("Bool"));
				Assert.False(OptionsData.GetBool_FromCash("Missing2", false));
			}
			finally
			{
				// Clearing the cache sends later reads back to the database.
				CashingData.m_Options = null;
			}
		}

		[Fact]
		public void LocalSettingsInTheRegistry()
		{
			m_Server.Connect();
			Calendar calendar = OptionsData.s_Calander;
			string format = OptionsData.s_DateFormat;
			WithRegistryRoot(delegate
			{
				// A fresh root has no language set, so "ar" comes back, and there is no script
				// path.
				Assert.Equal("ar", OptionsData.GetLanguage2());
				Assert.Null(WindowsReg.GetDataScriptPath());

				OptionsData.SetLanguage("en");
				Assert.True(OptionsData.GetLanguage("en"));
				Assert.Equal("en", OptionsData.GetLanguage2());
				// The short code en maps to the culture name en-US.
				Assert.Equal("en-US", OptionsData.GetLanguage());
				OptionsData.SetShowLang(1);
				Assert.Equal(1, OptionsData.GetShowLang());

				OptionsData.SetCalander("HijriCalendar");
				OptionsData.SetDateFormate("yyyy/MM/dd");
				Assert.Equal("HijriCalendar", OptionsData.GetCalander());
				// ReadCalanderOptions copies the stored calendar name and date format into the
				// static s_Calander and s_DateFormat.
				OptionsData.ReadCalanderOptions();
				Assert.IsType<HijriCalendar>(OptionsData.s_Calander);
				Assert.Equal("yyyy/MM/dd", OptionsData.s_DateFormat);

				// The installer writes the program's folders under Development
				RegistryKey dev = Registry.CurrentUser.CreateSubKey(WindowsReg.SOFTWARE + "\\" + WindowsReg.PROGRAMROOTE + "\\" + WindowsReg.DEVELOPMENT);
				dev.SetValue(WindowsReg.DATASCRIPTPATH, "/opt/hr/script");
				dev.SetValue(WindowsReg.DESKTOPPATH, "/home/hr/Desktop");
				dev.SetValue(WindowsReg.Config1Path, "/opt/hr/Config1.exe");
				Assert.Equal("/opt/hr/script", WindowsReg.GetDataScriptPath());
				Assert.Equal("/home/hr/Desktop", WindowsReg.GetDesktopPath());
				Assert.Equal("/opt/hr/Config1.exe", WindowsReg.GetConfig1Path());

				WindowsReg.SetLastUser("clerk");
				Assert.Equal("clerk", WindowsReg.GetLastUser());

				// The host keeps each connection it has used as DataRegistries\DataRegistryN
				SqlConnection cn = (SqlConnection)BaseClass.GetConnection();
				RegistryKey regs = Registry.CurrentUser.CreateSubKey(WindowsReg.SOFTWARE + "\\" + WindowsReg.PROGRAMROOTE + "\\" + WindowsReg.DATAREGISTRIES);
				BaseClass.ConnectionInfo other = new BaseClass.ConnectionInfo();
				other.ServerName = cn.DataSource;
				other.DataBaseName = "Other";
				other.SaveInRegistry(regs.CreateSubKey("DataRegistry1"));
				BaseClass.ConnectionInfo current = new BaseClass.ConnectionInfo();
				current.ServerName = cn.DataSource;
				current.DataBaseName = cn.Database;
				current.SaveInRegistry(regs.CreateSubKey("DataRegistry2"));
				// SetDescription writes Name only into the DataRegistry subkey whose server and
				// database match the open connection. DataRegistry1 names another database, so it
				// stays without a Name.
				WindowsReg.SetDescription("Payroll");
				Assert.Null(regs.OpenSubKey("DataRegistry1").GetValue("Name"));
				Assert.Equal("Payroll", regs.OpenSubKey("DataRegistry2").GetValue("Name"));
			});
			// The statics are put back here, after the registry root has been restored.
			OptionsData.s_Calander = calendar;
			OptionsData.s_DateFormat = format;
		}
	}
}
