/*
 * Reads and writes per-user settings under HKEY_CURRENT_USER\Software\PROGRAMROOTE. These are the
 * configured paths in the Development subkey, the last logged-in user in DataUserLast, and a
 * display name for the current database connection among the DataRegistryN subkeys of
 * DataRegistries. Every method reaches the program key through CreateSubKey, so Software and the
 * program key are created if absent. PROGRAMROOTE is a public static field, so changing it
 * redirects all later calls.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
namespace DataAccess
{
	public class WindowsReg:DataAccess.BaseClass
	{
		public const string SOFTWARE="Software";
		public const string DEVELOPMENT="Development";
		public const string XMLSYSTEMSALARY="XmlSystemSalary";
		public const string XMLSYSTEMSALARYPATH="XmlSystemSalaryPath";
        public const string DATASCRIPTPATH="DataScriptPath";//数据库脚本存放路径
        public const string DATAREGISTRIES="DataRegistries"; //历史数据库记录
        public const string DESKTOPPATH="DesktopPath";//桌面快捷方式存放路径
        public const string Config1Path="Config1Path";//云Config1.exe路径
		public WindowsReg()
		{
			
		}
		//取得数据库脚本存放路径
		public static string GetDataScriptPath() 
		{
			// Development is only opened, not created, so when it is missing root is null and the
			// caller gets null; a missing value also yields null.
			RegistryKey root	= Registry.CurrentUser.CreateSubKey(SOFTWARE).CreateSubKey(PROGRAMROOTE).OpenSubKey(DEVELOPMENT);
			if (root==null)  {
				return null;
			}
			return (string) root.GetValue(DATASCRIPTPATH);
		} 

        //取得桌面快捷方式存放路径
        public static string GetDesktopPath()
        {
            RegistryKey root = Registry.CurrentUser.CreateSubKey(SOFTWARE).CreateSubKey(PROGRAMROOTE).OpenSubKey(DEVELOPMENT);
            if (root == null)
            {
                return null;
            }
            return (string)root.GetValue(DESKTOPPATH);
        }         
        
		//取得云Config1.exe路径
		public static string GetConfig1Path() 
		{
			RegistryKey root	= Registry.CurrentUser.CreateSubKey(SOFTWARE).CreateSubKey(PROGRAMROOTE).OpenSubKey(DEVELOPMENT);
			if (root==null)  {
				return null;
			}
			return (string) root.GetValue(Config1Path);
		} 

       
		//设置前最后一次登录用户（多用户登录的情况下）
		public static void SetLastUser(string n_user)
		{
			RegistryKey	root =Registry.CurrentUser.CreateSubKey(SOFTWARE).CreateSubKey(PROGRAMROOTE);
			RegistryKey key = root.CreateSubKey("DataUserLast");		
			key.SetValue("Name",n_user);
		}
		//在系统注册表里取前最后一次登录用户（多用户登录的情况下）
		public static string GetLastUser()
		{
			string n_name="";
			RegistryKey	r =Registry.CurrentUser.CreateSubKey(SOFTWARE).CreateSubKey(PROGRAMROOTE);
			// Creating the subkey first ensures the OpenSubKey call below returns a key, so
			// GetValueNames never runs on null.
			r.CreateSubKey("DataUserLast");		
			RegistryKey key=r.OpenSubKey("DataUserLast");
          	
		    	
			
			// Each value overwrites n_name, so the result is the last value enumerated; with no
			// values the result is an empty string.
			foreach (string str in key.GetValueNames())
			{				
				n_name=key.GetValue(str).ToString();
			}
			return n_name;
		}

		/// <summary>
		/// 在设置数据连接描述
		/// </summary>
		public static void SetDescription(string Newname)
		{
			bool IsDataBaseName=false;
			bool IsServerName=false;
			string DataName="";
			string ServerName="";
			// For Oracle the data source serves as the database name and the server is fixed to
			// "(local)", so entries must have been stored that way to match.
			if (m_DataType==BaseClass.DataBaseType.SQLServer)
			{
				SqlConnection cn =(SqlConnection)GetConnection();			
				 DataName=cn.Database;
				 ServerName=cn.DataSource;
			}
			else
			{
				OracleConnection cn=(OracleConnection)GetConnection();
				DataName=cn.DataSource;	
				ServerName="(local)";
			}		
			
			try
			{
				RegistryKey	root =Registry.CurrentUser.CreateSubKey(SOFTWARE).CreateSubKey(PROGRAMROOTE);
				RegistryKey key = root.CreateSubKey(DATAREGISTRIES);
				// Entries are looked up by name as DataRegistry1 through DataRegistryN, where N is
				// the subkey count; CreateSubKey creates any name in that range that is absent.
				for(int i=1;i<=key.SubKeyCount;i++)
				{		
					RegistryKey subkey=key.CreateSubKey("DataRegistry"+i.ToString());
					IsDataBaseName=false;
					IsServerName=false;
					
					foreach (string str in subkey.GetValueNames())
					{
						if (str=="DataBaseName"&&DataName==(string)subkey.GetValue(str))
						{
							IsDataBaseName=true;
						}
						if (str=="ServerName"&&ServerName==(string)subkey.GetValue(str))
						{
							IsServerName=true;
						}
					}
					// Only the first entry whose server and database both match is renamed; if
					// none matches, nothing is written.
					if (IsServerName&&IsDataBaseName)
					{
						subkey.SetValue("Name",Newname);
						break;
					}
				}
				
			}
			catch(ArgumentNullException exp)
			{
				throw exp;
			}
			catch(ArgumentException exp)
			{
				throw exp;
			}
		}

		public static string PROGRAMROOTE="HRMS";

	}
}
