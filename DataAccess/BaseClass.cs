/*
 * Holds the process-wide database state in static fields: the database type, one SQL Server or
 * Oracle connection, the connection string and the current user. SetConnectionString opens the
 * connection for the current type, GetConnection hands that same object to the data classes, and
 * CloseConnection disposes it, so SetConnectionString has to run before any query. ConnectionInfo
 * builds, tests and stores connection settings in the registry. The SQL Server connection reopens
 * itself through a StateChange handler whenever it closes while cnCurrentState is 1.
 */
using System;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Data;
using Microsoft.Win32;
using System.IO;

using System.Data.Common;

namespace DataAccess
{
	public class BaseClass :IDisposable
	{
		private static SqlConnection cn =null;
		/// <summary>
		/// Holds 1 while the SQL Server connection is meant to stay open; each deliberate Close
		/// sets it to 0 first, so cn_StateChange does not reopen the connection.
		/// </summary>
		private static int cnCurrentState=0;

		private static OracleConnection ocn =null;
		public static string connectionString;
		/// <summary>
		/// Selects the SQL Server or Oracle branch in the data methods and in ConnectionInfo.
		/// </summary>
		public static DataBaseType m_DataType = DataBaseType.SQLServer;
		/// <summary>
		/// When true, GlobalParamItem.ToString shows the Name instead of the LatinName.
		/// </summary>
		public static bool m_RToL = true;
		public static Guid CurrentBranchGUID = Guid.Empty;
		public enum DataBaseType
		{
			SQLServer,
			Oracle
		}
		public class UserInfo
		{
			public string m_Name = "";
			public Guid m_Guid = Guid.Empty;
			public bool m_Admin = false;
			public bool m_AllRec = false;
			public long m_Flag =0;
			public int m_UserType = 1;
			public Guid m_EmpGUID = Guid.Empty;
			public bool m_isActive = true;
		}
		static private UserInfo m_CurrentUser = null;
		
		public class ConnectionInfo
		{
			public BaseClass.DataBaseType DatabaseType;
			public string DatabaseScriptPath = "";

			public string ServerName ="";
			public string userName="";
			public string password="";
			public bool isBlankPassword =true;

			public int Integrated;

			public string DataBaseName="";

			public int TimeOut = 30;

			public string SystemUser = "";
			public string SystemPass = "";

			/// <summary>
			/// The branch follows the static m_DataType, not this object's DatabaseType field. On
			/// SQL Server, Integrated 0 selects SSPI and any other value adds the user id and
			/// password. For example, Integrated 1, userName u, password p, DataBaseName D,
			/// ServerName S and TimeOut 30 give "User id=u;password=p;initial catalog=D;data
			/// source=S;Connect Timeout=30". On Oracle, DataBaseName becomes the Data Source and
			/// ServerName is not used.
			/// </summary>
			public string GetConnectionString()
			{
				string strConnectionString = "";
				if(m_DataType == BaseClass.DataBaseType.SQLServer)
				{
					if( Integrated == 0)
					{
						strConnectionString += "Integrated Security=SSPI";
						strConnectionString += ";";
					}
					else
					{
						strConnectionString += "User id=";
						strConnectionString += userName;
						strConnectionString += ";";

						strConnectionString += "password=";
						strConnectionString += password;
						strConnectionString += ";";

					}

					strConnectionString += "initial catalog=";
					strConnectionString += DataBaseName;
					strConnectionString += ";";			

					strConnectionString += "data source=";
					strConnectionString += ServerName;
					strConnectionString += ";";
					
					strConnectionString += "Connect Timeout=";			
					strConnectionString += TimeOut.ToString();
				}
				else
				{
					strConnectionString += "User ID =";
					strConnectionString += userName;
					strConnectionString += ";";

					strConnectionString += "Password=";
					strConnectionString += password;
					strConnectionString += ";";

					strConnectionString += "Data Source=";
					strConnectionString += DataBaseName;
					strConnectionString += ";";
				}
				return strConnectionString;
			}
			/// <summary>
			/// Opens a separate connection built from these settings and closes it again, leaving
			/// the shared connection untouched. On a provider error it returns false with the
			/// message in result; other exceptions pass through.
			/// </summary>
			public bool TestConnection(out string result)
			{
				if(m_DataType == BaseClass.DataBaseType.SQLServer)
				{
					using(SqlConnection connection = new SqlConnection())
					{
						connection.ConnectionString = this.GetConnectionString();
						bool connected = false;
						try
						{
							connection.Open();
							connected=true;
							result="";
						}
						catch (SqlException err)
						{
							result = err.Message;
							connected=false;
						}
						finally
						{
							connection.Close();
							connection.Dispose();
						}
						return connected;
					}
				}
				else
				{
					using (OracleConnection connection = new OracleConnection())
					{
						connection.ConnectionString = this.GetConnectionString();
						bool connected = false;
						try
						{
							connection.Open();
							connected=true;
							result="";
						}
						catch (OracleException err)
						{
							result = err.Message;
							connected=false;
						}
						finally
						{
							connection.Close();
							connection.Dispose();
						}
						return connected;
					}
				}
			}
			/// <summary>
			/// Checks only the required fields: on SQL Server, ServerName plus userName when
			/// Integrated is 1; on Oracle, both userName and password.
			/// </summary>
			public bool CheckDataMember()
			{
				//check if all data member have value
				if(m_DataType == DataBaseType.SQLServer)
				{
					if ( ServerName == "")
						return false;
					if (Integrated==1 && userName =="")
						return false;
					return true;
				}
				else
				{
					if(userName == "" || password=="")
						return false;
					return true;
				}


			}
			/// <summary>
			/// The enum DatabaseType is stored as its name string, which LoadFromRegistry parses
			/// back with Enum.Parse. isBlankPassword is stored as 1 or 0, and it and Integrated are
			/// written only for SQL Server.
			/// </summary>
			public bool SaveInRegistry(Microsoft.Win32.RegistryKey DataRegistryKey)
			{
				try
				{
					DataRegistryKey.SetValue("ServerName", this.ServerName);
					DataRegistryKey.SetValue("userName", this.userName);
					DataRegistryKey.SetValue("password", this.password);
					DataRegistryKey.SetValue("DataBaseName", this.DataBaseName);
					DataRegistryKey.SetValue("TimeOut",this.TimeOut );
					
					DataRegistryKey.SetValue("DatabaseType",this.DatabaseType );
					if(this.DatabaseType == DataBaseType.SQLServer)
					{
						int k = 0;
						if(this.isBlankPassword == true)
							k=1;
						DataRegistryKey.SetValue("isBlankPassword",k );
						DataRegistryKey.SetValue("Integrated",this.Integrated );
					}
				}
				catch (ArgumentNullException e)
				{
					throw e;
				}
				catch (ArgumentException e)
				{
					throw e;
				}
				catch (IOException e)
				{
					throw e;
				}
				catch (System.Security.SecurityException e)
				{
					throw e;
				}
				return true;

			}
			/// <summary>
			/// Missing values fall back to the defaults given here, but DatabaseType has none: if
			/// it is absent, Enum.Parse gets null and the ArgumentNullException is rethrown. The
			/// (int) casts need DWORD values. For Oracle, isBlankPassword and Integrated keep their
			/// current values.
			/// </summary>
			public bool LoadFromRegistry(Microsoft.Win32.RegistryKey DataRegistryKey)
			{
				try
				{
					this.ServerName= (string)DataRegistryKey.GetValue("ServerName","");
					this.userName=(string)DataRegistryKey.GetValue("userName","sa");
					this.password = (string)DataRegistryKey.GetValue("password", "");
					this.DataBaseName = (string)DataRegistryKey.GetValue("DataBaseName","");
					this.TimeOut = (int)DataRegistryKey.GetValue("TimeOut",30);
							
					this.DatabaseType = (BaseClass.DataBaseType)Enum.Parse(typeof(BaseClass.DataBaseType), (string)DataRegistryKey.GetValue("DatabaseType"));
					if(this.DatabaseType == DataBaseType.SQLServer)
					{
						if((int)DataRegistryKey.GetValue("isBlankPassword",0) == 1)
						{
							isBlankPassword=true;
						}
						else
						{
							isBlankPassword = false;
						}
						this.Integrated = (int)DataRegistryKey.GetValue("Integrated",1);
					}
				}
				catch (ArgumentNullException e)
				{
					throw e;
				}
				catch (ArgumentException e)
				{
					throw e;
				}
				catch (IOException e)
				{
					throw e;
				}
				catch (System.Security.SecurityException e)
				{
					throw e;
				}
				catch (Exception e)
				{
					throw e;
				}
				return true;			
			}
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
		}


		/// <summary>
		/// Writes each of the 16 bytes from Guid.ToByteArray as two uppercase hex digits, giving a
		/// 32-character string in that byte order, where the first three fields are byte-reversed
		/// compared with the usual text form; for example, bytes starting 0x0A, 0xFF give
		/// "0AFF...".
		/// </summary>
		public static string GetOracleString(Guid g)
		{
			string strGuid="";
			byte[] bR=g.ToByteArray();
			foreach(byte b in bR)
			{
				strGuid=strGuid + b.ToString("X2");
			}
			return strGuid;
		}
				
		public static DataBaseType GetCurrentDatabaseType()
		{
			return m_DataType;
		}
		public static void SetCurrentDatabaseType(DataBaseType dbType)
		{
			m_DataType = dbType;
		}
		
		public static void SetCurrentUserInfo(UserInfo userInfo)
		{
			m_CurrentUser = userInfo;
		}
		public static UserInfo GetCurrentUserInfo()
		{
			return m_CurrentUser;
		}
		/// <summary>
		/// Returns false and closes any open connection when the string is empty. Otherwise it
		/// creates the connection on first use, closes it, applies the new string and opens it, so
		/// an Open failure propagates to the caller.
		/// </summary>
		public static bool SetConnectionString(string ConnectionString)
		{
			if(m_DataType == DataBaseType.SQLServer)
			{
				connectionString = ConnectionString;
				if(connectionString == "")
				{
					if(cn != null && cn.State == ConnectionState.Open)
					{
						cnCurrentState=0;
						cn.Close();
					}
					return false;
				}
				if(cn == null)
				{
					cn = new SqlConnection();
					cn.ConnectionString = connectionString;
				}
				if(cn.State == ConnectionState.Open)
				{
					cnCurrentState=0;
					cn.Close();
					cn.ConnectionString = connectionString;
				}
				cnCurrentState=0;
				cn.Close();
				cn.ConnectionString = connectionString;
				cn.Open();

				cnCurrentState=1;
				// The handler is removed before it is added, so repeated calls keep one handler on
				// the connection.
				cn.StateChange -= new StateChangeEventHandler(cn_StateChange);
				cn.StateChange += new StateChangeEventHandler(cn_StateChange);

				return true;
			}
			else
			{
				connectionString = ConnectionString;
				if(connectionString == "")
				{
					if(ocn != null && ocn.State == ConnectionState.Open)
						ocn.Close();
					return false;
				}
				if(ocn == null)
				{
					ocn = new OracleConnection();
					ocn.ConnectionString = connectionString;
				}
				if(ocn.State == ConnectionState.Open)
				{
					ocn.Close();
					ocn.ConnectionString = connectionString;
				}
				ocn.ConnectionString = connectionString;
				ocn.Open();
				return true;
			}
		}
		/// <summary>
		/// Reopens the SQL Server connection when it closes while cnCurrentState is 1.
		/// </summary>
		static private void cn_StateChange(object sender, StateChangeEventArgs e)
		{
			if(cnCurrentState==1 && 
				cn.State == ConnectionState.Closed)
			{
				cn.Open();
			}
		}
		/// <summary>
		/// Clears cnCurrentState before closing so the handler does not reopen the connection. It
		/// then disposes the connection and sets the field to null, so the next SetConnectionString
		/// builds a new one.
		/// </summary>
		public static void  CloseConnection()
		{
			if(m_DataType == DataBaseType.SQLServer)
			{
				if(cn == null) 
					return;
				if(cn.State == ConnectionState.Open)
				{
					cnCurrentState=0;
					cn.Close();
				}
				if(cn!=null)
				{
					cn.Dispose();
					cn=null;
				}

			}
			else
			{
				if(ocn == null) 
					return;
				if(ocn.State == ConnectionState.Open )
				{
					ocn.Close();
				}
				if(ocn!=null)
				{
					ocn.Dispose();
					ocn=null;
				}
			}
		}
		~BaseClass()	
		{
		}

		static int m_GetCount=0;
		/// <summary>
		/// Returns the shared connection for the current type, which is null until
		/// SetConnectionString has created it.
		/// </summary>
		public static DbConnection GetConnection()
		{
			m_GetCount++;
			if(m_DataType == DataBaseType.SQLServer)
			{
				return cn;
			}
			else
			{
				return ocn;
			}
		}
		/// <summary>
		/// Returns Guid.Empty when no user info has been set.
		/// </summary>
		public static Guid GetCurrentUser()
		{
			return m_CurrentUser == null ? Guid.Empty : m_CurrentUser.m_Guid;
		}
	}
}
