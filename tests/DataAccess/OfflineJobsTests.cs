/*
 * Checks code that needs no server: the hourly user code and its password, number formatting, the
 * tab-separated recorder settings text, and how ConnectionInfo builds, checks and stores a
 * connection string. The class is outside the Database collection, so its tests do not wait on the
 * shared server. ConnectionSettings still changes the process-wide database type, and it sets the
 * type back in a finally block.
 */
using System;
using DataAccess;
using Microsoft.Win32;
using Xunit;

namespace Tests.DataAccess
{
	public class OfflineJobsTests
	{
		[Fact]
		public void HourlyCodeAndPassword()
		{
			// "ab" + "2026" + "12" + "14" + "9": byte sum 654, times 1317
			long code = TimmingPassword.GetCodeOfUserAndTime("ab", new DateTime(2026, 12, 14, 9, 30, 0));
			Assert.Equal(861318, code);
			// The code depends only on the hour: minutes within the same hour give the same code,
			// and the next hour gives another.
			Assert.Equal(code, TimmingPassword.GetCodeOfUserAndTime("ab", new DateTime(2026, 12, 14, 9, 59, 0)));
			Assert.NotEqual(code, TimmingPassword.GetCodeOfUserAndTime("ab", new DateTime(2026, 12, 14, 10, 0, 0)));
			string password = TimmingPassword.GetPasswordOfCode(code);
			Assert.True(TimmingPassword.VerifyCodePassword(code, password));
			// A password verifies only the code it was made from; code + 1 is rejected.
			Assert.False(TimmingPassword.VerifyCodePassword(code + 1, password));
		}

		[Fact]
		public void NumberFormats()
		{
			Assert.Equal("1,234.57", StsticValue.GetQtyFormates(1234.567));
			// Quantities round to two decimals, while currency keeps five.
			Assert.Equal("1,234.56700", StsticValue.GetCurrencyFormates(1234.567));
			Assert.Equal(1234.5, StsticValue.GetDoubleFromFormated("1,234.5"));
			Assert.Equal("#,##0.00", StsticValue.getQtyFormatString());
			Assert.Throws<FormatException>(() => StsticValue.GetDoubleFromFormated("abc"));
		}

		[Fact]
		public void RecorderSettingsText()
		{
			Recorder_FTA_Settings s = new Recorder_FTA_Settings();
			s.loadFromString("127.0.0.1\t5000\t42\tF7\t3");
			Assert.Equal("127.0.0.1\t5000\t42\tF7\t3", s.ToString());

			// Missing trailing fields keep their values
			s.loadFromString("127.0.0.2\t6000");
			Assert.Equal(42, s.m_Key);
			Assert.Equal(3, s.m_DevNum);
			// A field that does not parse as a number throws FormatException.
			Assert.Throws<FormatException>(() => s.loadFromString("127.0.0.3\tport"));
		}

		[Fact]
		public void ConnectionSettings()
		{
			BaseClass.ConnectionInfo info = new BaseClass.ConnectionInfo();
			info.ServerName = "127.0.0.1,1433";
			info.DataBaseName = "Hr";
			info.userName = "sa";
			info.password = "pw";
			info.Integrated = 1;
			info.DatabaseType = BaseClass.DataBaseType.SQLServer;
			// Integrated = 1 gives the user id and password form, and Connect Timeout falls back
			// to 30 when TimeOut is not set.
			Assert.Equal("User id=sa;password=pw;initial catalog=Hr;data source=127.0.0.1,1433;Connect Timeout=30", info.GetConnectionString());
			Assert.True(info.CheckDataMember());
			info.Integrated = 0;
			Assert.StartsWith("Integrated Security=SSPI;initial catalog=Hr;", info.GetConnectionString());
			info.ServerName = "";
			// An empty server name fails the check.
			Assert.False(info.CheckDataMember());

			BaseClass.SetCurrentDatabaseType(BaseClass.DataBaseType.Oracle);
			try
			{
				// The string follows the process-wide type set above rather than
				// info.DatabaseType, which is still SQLServer, and uses the database name as the
				// Data Source.
				Assert.Equal("User ID =sa;Password=pw;Data Source=Hr;", info.GetConnectionString());
				info.password = "";
				Assert.False(info.CheckDataMember());
			}
			finally
			{
				BaseClass.SetCurrentDatabaseType(BaseClass.DataBaseType.SQLServer);
			}
		}

		[Fact]
		public void ConnectionSettingsRegistryRoundTrip()
		{
			// A unique subkey keeps runs apart and leaves real settings untouched; the finally
			// block deletes it.
			string path = @"Software\DataAccessTests\" + Guid.NewGuid().ToString("N");
			RegistryKey key = Registry.CurrentUser.CreateSubKey(path);
			try
			{
				BaseClass.ConnectionInfo info = new BaseClass.ConnectionInfo();
				info.ServerName = "127.0.0.1,1500";
				info.DataBaseName = "Payroll";
				info.userName = "clerk";
				info.password = "secret";
				info.TimeOut = 12;
				info.Integrated = 1;
				info.isBlankPassword = false;
				info.DatabaseType = BaseClass.DataBaseType.SQLServer;
				Assert.True(info.SaveInRegistry(key));

				BaseClass.ConnectionInfo read = new BaseClass.ConnectionInfo();
				Assert.True(read.LoadFromRegistry(key));
				Assert.Equal(info.GetConnectionString(), read.GetConnectionString());
				Assert.Equal(BaseClass.DataBaseType.SQLServer, read.DatabaseType);
				Assert.False(read.isBlankPassword);

				key.DeleteValue("DatabaseType");
				// Loading throws ArgumentNullException once the DatabaseType value is missing.
				Assert.Throws<ArgumentNullException>(() => read.LoadFromRegistry(key));
			}
			finally
			{
				key.Close();
				Registry.CurrentUser.DeleteSubKeyTree(path);
			}
		}
	}
}
