/*
 * Reads and writes attendance-parameter settings through the shared connection from
 * BaseClass.GetConnection, and every method branches on m_DataType into a SQL Server path and an
 * Oracle path. The per-template flags live in AttParamCalcTemplate rows keyed by an
 * attendance-parameter GUID and a calc-template GUID. FlagExist and FlagNotExist read the two long
 * columns of such a row, and InsertParamState updates the row or creates it. Time states are
 * looked up by GUID or by name, and GetTableFlag expands a long bit mask into the timestate rows
 * whose flagvalue bits overlap it. On the Oracle path GUIDs are written as the hex text from
 * GetOracleString and read back as raw bytes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Data.Common;

namespace DataAccess
{
	/// <summary>
	/// List view item that carries an AttendanceParamNode reference alongside its display text; the
	/// constructor stores only the node, so Text and subitems are left to the caller.
	/// </summary>
	public class CustomParamListViewItem:ListViewItem
	{
		private AttendanceParamData.AttendanceParamNode paramnode =null;

		public CustomParamListViewItem(AttendanceParamData.AttendanceParamNode paramnode)
		{
			this.paramnode= paramnode;
		}
		public AttendanceParamData.AttendanceParamNode Paramnode
		{
			get{ return paramnode;}
			set{paramnode = value;}
		}
	}
	/// <summary>
	/// Lookups and writes for attendance-parameter details; the constructor does nothing, and every
	/// method except GuidTimeState is static.
	/// </summary>
	public class AttendanceParamDetailData : BaseClass
	{
		public AttendanceParamDetailData()
		{
		}
		/// <summary>
		/// Returns the ExistTimeState mask stored for one attendance parameter under one calc
		/// template, or 0 when no AttParamCalcTemplate row matches the pair. The reader is read
		/// once, so only the first matching row counts.
		/// </summary>
		public static long FlagExist(Guid g, Guid CalcTemplateGUID)
		{
			long flag=0;
			if(m_DataType == DataBaseType.SQLServer)
			{
				using(SqlCommand com= new SqlCommand("", (SqlConnection)BaseClass.GetConnection()))
				{
					com.CommandType = CommandType.Text;
					// GUIDs go into the SQL Server text in their standard hyphenated string form,
					// while the Oracle branch uses the hex form from GetOracleString.
					com.CommandText = "Select ExistTimeState from AttParamCalcTemplate where AttParamGUID ='"+g.ToString() +"'"+ " AND CalcTemplateGUID = '" + CalcTemplateGUID.ToString() + "'";
					try
					{
						SqlDataReader dr =  com.ExecuteReader();
						if(dr.Read())
						{	
							flag=dr.GetInt64(0);
						}
						dr.Close();
					}
					catch(SqlException e)
					{
						throw e;
					}
					finally
					{
						com.Dispose();
					}
			
					return flag;
				}
			}
			else
			{
				flag=0;
				
				using(OracleCommand com = new OracleCommand("", (OracleConnection)BaseClass.GetConnection()))
				{
				
					com.CommandText= " select ExistTimeState from  AttParamCalcTemplate where AttParamGUID ='" + BaseClass.GetOracleString(g)+ "' AND CalcTemplateGUID ='" + BaseClass.GetOracleString(CalcTemplateGUID) + "'";
					try
					{
						OracleDataReader dr = com.ExecuteReader();
						
						if(dr.Read())
						{	
							// A NULL column reads as an empty string here, so a row with no stored
							// mask yields 0 instead of reaching GetInt64.
							if(dr["ExistTimeState"].ToString()=="")
								flag=0;
							else
								flag=dr.GetInt64(0);
						}
						dr.Close();
					}
					catch(OracleException e)
					{
						throw e;
					}
					finally
					{
						com.Dispose();
					}
				}
				return flag;
			}
		}
		/// <summary>
		/// Same lookup as FlagExist but for the NotExistTimeState column, with the same 0 result
		/// when the pair has no row.
		/// </summary>
		public static long FlagNotExist(Guid g, Guid CalcTemplateGUID)
		{
			long flagN=0;
			if(m_DataType == DataBaseType.SQLServer)
			{
				using(SqlCommand com= new SqlCommand("", (SqlConnection)BaseClass.GetConnection()))
				{
					com.CommandType = CommandType.Text;
					com.CommandText = "Select NotExistTimeState from AttParamCalcTemplate where AttParamGUID ='"+g.ToString() +"'"+ "AND CalcTemplateGUID = '" + CalcTemplateGUID.ToString() + "'";
					try
					{
						SqlDataReader dr =  com.ExecuteReader();
						if(dr.Read())
						{	
							flagN=dr.GetInt64(0);
						}
						dr.Close();
					}
					catch(SqlException e)
					{
						throw e;
					}
					finally
					{
						com.Dispose();
					}
			
					return flagN;
				}
			}
			else
			{
				flagN=0;
				
				using(OracleCommand com = new OracleCommand("", (OracleConnection)BaseClass.GetConnection()))
				{
					com.CommandText= " select NotExistTimeState from AttParamCalcTemplate where AttParamGUID='" + BaseClass.GetOracleString(g)+ "'"+ " AND CalcTemplateGUID = '" + BaseClass.GetOracleString(CalcTemplateGUID) + "'";
					try
					{
						OracleDataReader dr = com.ExecuteReader();
						// A NULL NotExistTimeState leaves flagN at 0; otherwise Convert.ToInt64
						// turns the Oracle numeric value into a long.
						if(dr.Read())
							if(dr["NotExistTimeState"].ToString()!="")
								flagN=Convert.ToInt64(dr["NotExistTimeState"]);
						dr.Close();
					}
					catch(OracleException e)
					{
						throw e;
					}
					finally
					{
						com.Dispose();
					}
				}
				return flagN;
			}
		}

		/// <summary>
		/// Returns the name of the attendanceparam row with this GUID, or an empty string when
		/// there is none; the Oracle branch also keeps the empty string when the name is NULL.
		/// </summary>
		public static string NameAttendance(Guid g)
		{
			string strname="";
			if(m_DataType == DataBaseType.SQLServer)
			{
				using(SqlCommand com= new SqlCommand("", (SqlConnection)BaseClass.GetConnection()))
				{
					com.CommandType = CommandType.Text;
					com.CommandText = " select name from attendanceparam where guid ='" + g.ToString() + "'";
					try
					{
						SqlDataReader dr =  com.ExecuteReader();
						if(dr.Read())
						{	
							strname=dr.GetString(0);
						}
						dr.Close();
					}
					catch(SqlException e)
					{
						throw e;
					}
					finally
					{
						com.Dispose();
					}
			
					return strname;
				}
			}
			else
			{
				strname="";
				
				using(OracleCommand com = new OracleCommand("", (OracleConnection)BaseClass.GetConnection()))
				{
					com.CommandText= " select name from attendanceparam where guid ='" + BaseClass.GetOracleString(g) + "'";
					try
					{
						OracleDataReader dr = com.ExecuteReader();
						if(dr.Read())
							if(dr["name"].ToString()!="")
								strname=dr.GetString(0);
						dr.Close();
					}
					catch(OracleException e)
					{
						throw e;
					}
					finally
					{
						com.Dispose();
					}
				}
			}
			return strname;
		}

		/// <summary>
		/// Looks up a time state by exact name and returns its GUID, or Guid.Empty when no row
		/// matches. The name is passed as a parameter, and null is sent as an empty string.
		/// </summary>
		public Guid GuidTimeState(string str)
		{
			if(m_DataType == DataBaseType.SQLServer)
			{
				Guid flag=Guid.Empty;
				using(SqlCommand com= new SqlCommand("", (SqlConnection)BaseClass.GetConnection()))
				{
					com.CommandType = CommandType.Text;
					com.CommandText = " select guid from timestate where name = @name";
					com.Parameters.AddWithValue("@name", str ?? "");
					try
					{
						SqlDataReader dr =  com.ExecuteReader();
						if(dr.Read())
						{	
							flag=dr.GetGuid(0);
						}
						dr.Close();
					}
					catch(SqlException e)
					{
						throw e;
					}
					finally
					{
						com.Dispose();
					}
			
					return flag;
				}
			}
			else
			{
				Guid flag=Guid.Empty;
				
				using(OracleCommand com = new OracleCommand("", (OracleConnection)BaseClass.GetConnection()))
				{
					com.CommandText= " select guid from timestate where name = :name";
					com.Parameters.Add(new OracleParameter("name", str ?? ""));
					try
					{
						OracleDataReader dr = com.ExecuteReader();
						if(dr.Read())
						{	
							// Oracle returns the GUID column as a raw byte array, and the Guid
							// constructor needs it to be exactly 16 bytes long.
							flag =new Guid((byte[])dr["guid"]);
						}
						dr.Close();
					}
					catch(OracleException e)
					{
						throw e;
					}
					finally
					{
						com.Dispose();
					}
				}
				return flag;
			}
		}
		/// <summary>
		/// Returns the flagvalue of the time state with this GUID, or 0 if there is none. The SQL
		/// Server query asks for TOP 1 and the Oracle reader stops after the first row, so both use
		/// at most one row.
		/// </summary>
		public static long FlagTimeStateG(Guid g)
		{
			if(m_DataType == DataBaseType.SQLServer)
			{
				long flag=0;
				using(SqlCommand com= new SqlCommand("", (SqlConnection)BaseClass.GetConnection()))
				{
					com.CommandType = CommandType.Text;
					com.CommandText = "select TOP 1 [flagvalue] from timestate where Guid = '"+g.ToString()+"'";
					try
					{
						SqlDataReader dr =  com.ExecuteReader();
						if(dr.Read())
						{	
							flag=dr.GetInt64(0);
						}
						dr.Close();
					}
					catch(SqlException e)
					{
						throw e;
					}
					finally
					{
						com.Dispose();
					}
			
					return flag;
				}
			}
			else
			{
				long flag=0;
				
				using(OracleCommand com = new OracleCommand("", (OracleConnection)BaseClass.GetConnection()))
				{
					com.CommandText= "select flagvalue from timestate where Guid = '" + BaseClass.GetOracleString(g) + "'";
					try
					{
						OracleDataReader dr = com.ExecuteReader();
						if(dr.Read())
							if(dr["flagvalue"].ToString()!="")
								flag=dr.GetInt64(0);
						dr.Close();
					}
					catch(OracleException e)
					{
						throw e;
					}
					finally
					{
						com.Dispose();
					}
				}
				return flag;
			}
		}
		/// <summary>
		/// Same as FlagTimeStateG but matches the time state by name, passed as a parameter with
		/// null sent as an empty string; when several rows share a name, only the first one
		/// returned is used.
		/// </summary>
		public static long FlagTimeStateS(string str)
		{
			if(m_DataType == DataBaseType.SQLServer)
			{
				long flag=0;
				using(SqlCommand com= new SqlCommand("", (SqlConnection)BaseClass.GetConnection()))
				{
					com.CommandType = CommandType.Text;
					com.CommandText = "select TOP 1 [flagvalue] from timestate where name = @name";
					com.Parameters.AddWithValue("@name", str ?? "");
					try
					{
						SqlDataReader dr =  com.ExecuteReader();
						if(dr.Read())
						{	
							flag=dr.GetInt64(0);
						}
						dr.Close();
					}
					catch(SqlException e)
					{
						throw e;
					}
					finally
					{
						com.Dispose();
					}
			
					return flag;
				}
			}
			else
			{
				long flag=0;
				
				using(OracleCommand com = new OracleCommand("", (OracleConnection)BaseClass.GetConnection()))
				{
					com.CommandText= "select flagvalue from timestate where name = :name";
					com.Parameters.Add(new OracleParameter("name", str ?? ""));
					try
					{
						OracleDataReader dr = com.ExecuteReader();
						if(dr.Read())
							if(dr["flagvalue"].ToString()!="")
								flag=Convert.ToInt64(dr["flagvalue"]);
						dr.Close();
					}
					catch(OracleException e)
					{
						throw e;
					}
					finally
					{
						com.Dispose();
					}
				}
				return flag;
			}
		}
		/// <summary>
		/// Stores both masks for one attendance parameter under one calc template. It updates the
		/// AttParamCalcTemplate row when the pair already has one and inserts a new row otherwise,
		/// so repeated calls do not add a second row for the pair.
		/// </summary>
		public static  void InsertParamState(long flag, long flagN, Guid g, Guid CalcTemplateGUID)
		{
			if(m_DataType == DataBaseType.SQLServer)
			{
				AttendanceParamDetailData.NameAttendance(g);
				using(SqlCommand cmd = new SqlCommand())
				{
					cmd.Connection=(SqlConnection)BaseClass.GetConnection();
					try
					{
						// On SQL Server the existence check, the update and the insert are sent as
						// one IF ... ELSE batch, and newid() gives the new row its own GUID.
						cmd.CommandText = "IF (EXISTS (SELECT GUID FROM AttParamCalcTemplate WHERE AttParamGUID = '" + g.ToString() + "'" + "AND CalcTemplateGUID = '" + CalcTemplateGUID.ToString() + "')) ";
						cmd.CommandText += "update AttParamCalcTemplate set existtimestate =" + flag.ToString() + ",notexisttimestate = " + flagN.ToString() + " where AttParamGUID = '"  + g.ToString() + "'" + "AND CalcTemplateGUID = '" + CalcTemplateGUID.ToString() + "' ";
						cmd.CommandText += "else INSERT INTO AttParamCalcTemplate(GUID, AttParamGUID , CalcTemplateGUID, existtimestate, Notexisttimestate) SELECT newid(), '" + g.ToString() + "', '" + CalcTemplateGUID.ToString() + "' , " + flag.ToString() + ", " + flagN.ToString() ;
						cmd.ExecuteNonQuery();
					
					}
					catch(SqlException e)
					{
						throw e;
					}
					finally
					{
						cmd.Dispose();
					}
				}
			}
			else
			{
				AttendanceParamDetailData.NameAttendance(g);
				
				// The existence check and the write both run on the shared connection inside one
				// transaction.
				OracleConnection cn=(OracleConnection)BaseClass.GetConnection();
				// The transaction is committed only on success; a database error rolls it back.
				OracleTransaction ot=cn.BeginTransaction();
				using(OracleCommand cmd=new OracleCommand())
				{
					cmd.Connection=cn;
					cmd.Transaction=ot;
					try
					{
						cmd.CommandText = "SELECT GUID FROM attparamcalctemplate WHERE AttParamGUID = '" + BaseClass.GetOracleString(g) + "'" + "AND CalcTemplateGUID = '" + BaseClass.GetOracleString(CalcTemplateGUID) + "'";
						OracleDataReader dr =  cmd.ExecuteReader();
						// A row counts as existing only if the reader returns one with a non-NULL
						// GUID. The reader is closed before cmd is reused for the next statement
						// on the same connection.
						bool exists = dr.Read() && !dr.IsDBNull(0);
						dr.Close();
						if(exists)
						{
							cmd.CommandText = "update AttParamCalcTemplate set existtimestate =" + flag.ToString() + ",notexisttimestate = " + flagN.ToString() + " where AttParamGUID='" + BaseClass.GetOracleString(g) + "' AND CalcTemplateGUID = '" + BaseClass.GetOracleString(CalcTemplateGUID) + "'";
							cmd.ExecuteNonQuery();
						}
						else
						{
							// sys_guid() generates the new row's GUID on the Oracle side.
							cmd.CommandText = "INSERT INTO AttParamCalcTemplate(GUID, AttParamGUID , CalcTemplateGUID, existtimestate, Notexisttimestate) values(sys_guid(), '" + BaseClass.GetOracleString(g) + "', '" + BaseClass.GetOracleString(CalcTemplateGUID) + "' , " + flag.ToString() + ", " + flagN.ToString() + ")";
							cmd.ExecuteNonQuery();
						}
						ot.Commit();
					}
					catch(OracleException e)
					{
						ot.Rollback();
						throw e;
					}
					finally
					{
						cmd.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Returns Name, LatinName and Guid of every time state whose flagvalue shares at least one
		/// bit with flag. For example, flag 5 (binary 101) keeps states with flagvalue 1 or 4 and
		/// drops one with 2, since 2 &amp; 5 is 0. Flag 0 returns an empty table.
		/// </summary>
		public static DataTable GetTableFlag(long flag)
		{
			if(m_DataType == DataBaseType.SQLServer)
			{
				long f=0;
				DataTable dataTable = new DataTable();
				DataColumn dc	= new DataColumn("Name", Type.GetType("System.String"));
				DataColumn dc1	= new DataColumn("LatinName", Type.GetType("System.String"));
				DataColumn dc2	= new DataColumn("Guid", Type.GetType("System.Guid"));
				DataRow datarow=null;
				dataTable.Columns.Add(dc);
				dataTable.Columns.Add(dc1);
				dataTable.Columns.Add(dc2);

				using(SqlCommand com= new SqlCommand("", (SqlConnection)BaseClass.GetConnection()))
				{
					com.CommandType = CommandType.Text;
					// The reader indexes below follow this column order: 0 flagvalue, 1 LatinName,
					// 2 name, 3 Guid.
					com.CommandText = "select flagvalue,LatinName,name,Guid from timestate ";
					try
					{
						SqlDataReader dr =  com.ExecuteReader();
						while(dr.Read())
						{
							f=dr.GetInt64(0);
							if((flag & f )!=0)
							{
								datarow=dataTable.NewRow();
								datarow["Name"]=dr.GetString(2);
								datarow["LatinName"]=dr.GetString(1);
								datarow["Guid"]=dr.GetGuid(3);
								dataTable.Rows.Add(datarow);
							}
						}
						dr.Close();
					}
					catch(SqlException e)
					{
						throw e;
					}
					finally
					{
						com.Dispose();
					}
			
					return dataTable;
				}
			}
			else
			{
				long f=0;
				DataTable dataTable = new DataTable();
				DataColumn dc	= new DataColumn("Name", Type.GetType("System.String"));
				DataColumn dc1	= new DataColumn("LatinName", Type.GetType("System.String"));
				DataColumn dc2	= new DataColumn("Guid", Type.GetType("System.Guid"));
				DataRow datarow=null;
				dataTable.Columns.Add(dc);
				dataTable.Columns.Add(dc1);
				dataTable.Columns.Add(dc2);
				
				using(OracleCommand com = new OracleCommand("", (OracleConnection)BaseClass.GetConnection()))
				{
					com.CommandText= "select flagvalue,Latinname,name,Guid from timestate ";
					try
					{
						OracleDataReader dr = com.ExecuteReader();
						while(dr.Read())
						{
							// The Oracle value is converted with Convert.ToInt64 before the same
							// bitwise test the SQL Server branch uses.
							f=Convert.ToInt64(dr["flagvalue"]);
							if((flag & f )!=0)
							{
								datarow=dataTable.NewRow();
								datarow["Name"]=dr.GetString(2);
								datarow["LatinName"]=dr.GetString(1);
								datarow["Guid"]=new Guid((byte[])dr["GUID"]);
								dataTable.Rows.Add(datarow);
							}
						}
						dr.Close();
					}
					catch(OracleException e)
					{
						throw e;
					}
					finally
					{
						com.Dispose();
					}
				}
				return dataTable;
			}

		}
		/// <summary>
		/// Builds an empty table named TableName with a Guid column and a string column, named by
		/// the DbConst GUID and name field constants; no database is read.
		/// </summary>
		public static DataTable GetTableSchema(string TableName)
		{
			DataTable DTree = new DataTable(TableName);
				
			DataColumn AttributeColumn	=	new DataColumn(DbConst.Fields.FldGUID, Type.GetType("System.Guid"));
			DTree.Columns.Add(AttributeColumn);
			AttributeColumn	=	new DataColumn(DbConst.Fields.FldName, Type.GetType("System.String"));
			DTree.Columns.Add(AttributeColumn);			
			return DTree;
		}
	}
}
