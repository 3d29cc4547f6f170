using System;
using System.Windows.Forms;
using DataAccess;

namespace ControlLibraryExample
{
	/// <summary>
	/// Does the host program's part for the ControlLibrary: connects to the database named by the
	/// connection string given as the argument, sets the current user, and opens the main window.
	/// </summary>
	public class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			if(args.Length < 1)
			{
				Console.Error.WriteLine("usage: ControlLibraryExample.exe \"<connection string>\"");
				return 2;
			}
			Application.EnableVisualStyles();
			try
			{
				BaseClass.SetCurrentDatabaseType(BaseClass.DataBaseType.SQLServer);
				BaseClass.SetConnectionString(args[0]);
			}
			catch(Exception e)
			{
				Console.Error.WriteLine("cannot connect: " + e.Message);
				MessageBox.Show("Cannot connect to the database:\n" + e.Message, "ControlLibrary example");
				return 1;
			}
			// The host sets the user who logged in; this example logs in as an administrator.
			BaseClass.UserInfo user = new BaseClass.UserInfo();
			user.m_Name = "admin";
			user.m_Guid = Guid.NewGuid();
			user.m_Admin = true;
			user.m_AllRec = true;
			BaseClass.SetCurrentUserInfo(user);

			Application.Run(new MainForm());
			BaseClass.CloseConnection();
			return 0;
		}
	}
}
