/*
 * Reads and writes "period" records and the dated links between a period and attendance records,
 * for either SQL Server or Oracle. Each public method checks the inherited m_DataType and takes
 * the matching branch on the shared connection from GetConnection. SQL Server mostly goes through
 * stored procedures, while Oracle mostly builds SQL text and converts GUIDs to and from raw byte
 * arrays. To save a period, its row is written first, and then its old links are deleted and all
 * links are inserted again in one transaction.
 */
using System;
using System.Data;
using System.Security;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace DataAccess
{
/// <summary>
/// All members are static, so the branch taken and the connection used come from state inherited
/// from BaseClass.
/// </summary>
public class PeriodClass 
	: BaseClass
	{
		public static DataSet GetPeriodSysInfo(Guid PeriodGUID)
		{
			return DbTools.GetRec(DbConst.Tables.PeriodSys,PeriodGUID);
		}
		/// <summary>
		/// Builds an empty period table with GUID, Number, Code, Name and LatinName columns;
		/// GetTable fills this shape from an Oracle reader.
		/// </summary>
		public  static DataTable GetTableSchema()
		{
			DataTable t=new DataTable(DbConst.Tables.PeriodSys);
			DataColumn c=new DataColumn("GUID",Type.GetType("System.Guid"));
			t.Columns.Add(c);
			 c=new DataColumn("Number",Type.GetType("System.Int32"));
			t.Columns.Add(c);
			c=new DataColumn("Code",Type.GetType("System.String"));
			t.Columns.Add(c);
			c=new DataColumn("Name",Type.GetType("System.String"));
			t.Columns.Add(c);
			c=new DataColumn("LatinName",Type.GetType("System.String"));
			t.Columns.Add(c);
			return t;
		}
		/// <summary>
		/// Builds an empty link table with six columns: GUID, name, Latin name, period GUID,
		/// attendance GUID and date.
		/// </summary>
		public  static DataTable GetPeriodAttendancesysTableSchema()
		{
			DataTable t=new DataTable(DbConst.Tables.PeriodSysAttSys);
			DataColumn c=new DataColumn(DbConst.Fields.FldGUID,Type.GetType("System.Guid"));
			DataColumn c1=new DataColumn(DbConst.Fields.FldName,Type.GetType("System.String"));
			DataColumn c2=new DataColumn(DbConst.Fields.FldLatinName,Type.GetType("System.String"));
			DataColumn c3=new DataColumn(DbConst.Fields.FldPeriodSysGUID,Type.GetType("System.Guid"));
			DataColumn c4=new DataColumn(DbConst.Fields.FldAttendanceSysGUID,Type.GetType("System.Guid"));
			DataColumn c5=new DataColumn(DbConst.Fields.FldDate,Type.GetType("System.DateTime"));
			t.Columns.Add(c);
			t.Columns.Add(c1);
			t.Columns.Add(c2);
			t.Columns.Add(c3);
			t.Columns.Add(c4);
			t.Columns.Add(c5);
			return t;
		}
		/// <summary>
		/// Writes one period row through the insert-or-update procedure and returns the row's own
		/// GUID. Any failure is rethrown, so Guid.Empty is returned only if no exception escapes,
		/// which never happens here.
		/// </summary>
		public static Guid  UpdateInsertPeriodSys(DataRow r)
		{
			Guid g=Guid.Empty;
			if(m_DataType==BaseClass.DataBaseType.SQLServer)
			{
				SqlCommand myCommand= new SqlCommand(DbConst.StoredProcedure.prcPeriodSys_UpdateInsert,(SqlConnection)GetConnection());
				myCommand.CommandType=CommandType.StoredProcedure;
				myCommand.Parameters.Add(DbConst.Param.GUID, SqlDbType.UniqueIdentifier).Value = r[DbConst.Fields.FldGUID];
				myCommand.Parameters.Add(DbConst.Param.Code, SqlDbType.VarChar).Value = r[DbConst.Fields.FldCode];
				myCommand.Parameters.Add(DbConst.Param.Number, SqlDbType.Int).Value = r[DbConst.Fields.FldNumber];
				myCommand.Parameters.Add(DbConst.Param.Name,SqlDbType.VarChar).Value =r[DbConst.Fields.FldName];
				myCommand.Parameters.Add(DbConst.Param.LatinName,SqlDbType.VarChar).Value = r[DbConst.Fields.FldLatinName];

				try
				{
					myCommand.ExecuteNonQuery();
					g=(Guid)r[DbConst.Fields.FldGUID];
				}
				catch(Exception exp)
				{
					
					string str=exp.Message;
					g=Guid.Empty;
					throw(exp);
				}
				finally
				{
					myCommand.Dispose();
				}
			}
			else
			{
				OracleCommand myCommand= new OracleCommand(DbConst.StoredProcedure.prcPeriodSys_UpdateInsert,(OracleConnection)GetConnection());
				myCommand.CommandType=CommandType.StoredProcedure;
				// Oracle receives the GUID as raw bytes from Guid.ToByteArray, and the readers
				// below rebuild it with new Guid(byte[]), so the two conversions round-trip.
				myCommand.Parameters.Add("GUIDparam", OracleType.Raw).Value = ((Guid)r[DbConst.Fields.FldGUID]).ToByteArray(); 

				myCommand.Parameters.Add("Codeparam", OracleType.VarChar).Value =  r[DbConst.Fields.FldCode]; 
				myCommand.Parameters.Add("Numparam", OracleType.Number).Value =  r[DbConst.Fields.FldNumber]; 
				myCommand.Parameters.Add("Nameparam",OracleType.VarChar).Value = r[DbConst.Fields.FldName];
				myCommand.Parameters.Add("LatinNameparam",OracleType.VarChar).Value = r[DbConst.Fields.FldLatinName];


				try
				{
					myCommand.ExecuteNonQuery();
					g=(Guid)r[DbConst.Fields.FldGUID];
				}
				catch(Exception exp)
				{
					
					string str=exp.Message;
					g=Guid.Empty;
					throw(exp);
				}
				finally
				{
					myCommand.Dispose();
				}
			}
			return g;
		}

		/// <summary>
		/// Saves one link row for period g. Callers run it only after the period's old links were
		/// deleted. Given a transaction tr, the insert runs in it, and a failure rolls tr back.
		/// </summary>
		public static void  UpdateInsertPeriodSysAttSys(DataRow r,Guid g,System.Data.Common.DbTransaction tr=null)
		{
			// A null tr casts to a null SqlTransaction, so without tr the command runs outside any
			// transaction.
			if(m_DataType==BaseClass.DataBaseType.SQLServer)
			{
				SqlCommand myCommand= new SqlCommand(DbConst.StoredProcedure.prcPeriodSysAttendancesys_UpdateInsert,(SqlConnection)GetConnection(),(SqlTransaction)tr);
				myCommand.CommandType=CommandType.StoredProcedure;
				myCommand.Parameters.Add(DbConst.Param.GUID, SqlDbType.UniqueIdentifier).Value = r[DbConst.Fields.FldGUID];
				myCommand.Parameters.Add(DbConst.Param.PeriodSysGUID, SqlDbType.UniqueIdentifier).Value = g;
				myCommand.Parameters.Add(DbConst.Param.Date, SqlDbType.DateTime).Value = (DateTime)r[DbConst.Fields.FldDate];
 				myCommand.Parameters.Add(DbConst.Param.AttendanceSysGUID, SqlDbType.UniqueIdentifier).Value = r[DbConst.Fields.FldAttendanceSysGUID];
 
				try
				{
					myCommand.ExecuteNonQuery();
				}
				catch(Exception exp)
				{
					
					string str=exp.Message;
					// A failure rolls back the caller's whole transaction, including the earlier
					// delete, before rethrowing.
					if(tr!=null)
						tr.Rollback();
					throw(exp);
				}
				finally
				{
					myCommand.Dispose();
				}
			}
			else
			{
				// Without tr, each link insert runs in its own transaction, which is committed right
				// after the insert.
				OracleTransaction Trans=tr!=null?(OracleTransaction)tr:((OracleConnection)GetConnection()).BeginTransaction(); 
				OracleCommand myCommand= new OracleCommand();
				myCommand.Connection = (OracleConnection)GetConnection();
				myCommand.Transaction = Trans;

				// The date text has no zero padding, which to_date accepts; for example, a time of
				// 9:05:03 is written as "9:5:3".
				string date=((DateTime)r[DbConst.Fields.FldDate]).Day.ToString()+"/"+((DateTime)r[DbConst.Fields.FldDate]).Month.ToString()+"/"+((DateTime)r[DbConst.Fields.FldDate]).Year.ToString();
				date+=" "+((DateTime)r[DbConst.Fields.FldDate]).Hour.ToString()+":"+((DateTime)r[DbConst.Fields.FldDate]).Minute.ToString()+":"+((DateTime)r[DbConst.Fields.FldDate]).Second.ToString();
				// The INSERT names no columns, so the values must follow the table's column order:
				// link GUID, period GUID, date, attendance GUID.
				myCommand.CommandText ="INSERT INTO periodsysattsys  VALUES('"+GetOracleString(((Guid)r[DbConst.Fields.FldGUID]))+"','"+GetOracleString(g)+"',to_date('"+date+"','dd/MM/yyyy HH24:MI:SS '),'"+GetOracleString(((Guid)r[DbConst.Fields.FldAttendanceSysGUID]))+"')";
				myCommand.CommandType = CommandType.Text;
				try
				{
					myCommand.ExecuteNonQuery();
					if(tr==null)
						Trans.Commit();
				}
				catch(Exception exp)
				{
					
					string str=exp.Message;
					// Trans is the caller's tr when one was given, so that transaction is rolled
					// back too, as on SQL Server.
					Trans.Rollback();
					throw(exp);
				}
				finally
				{
					myCommand.Dispose();
				}
			}
		}
		/// <summary>
		/// Returns the period's links joined with the attendance names and latin names, ordered by
		/// date.
		/// </summary>
		public static DataSet GetPeriodAttendancesys(Guid g)
		{
			DataSet ds=new DataSet("PeriodSysAttSys");
			if(m_DataType==BaseClass.DataBaseType.SQLServer)
			{
				string cmd="Select P.*,A.Name,A.latinName from PeriodSysAttSys as P inner join Attendancesys as A on P.AttendanceSysGUID=A.GUID where PeriodSysGUID='"+g+"' ORDER BY p.Date";
				SqlCommand myCommand= new SqlCommand(cmd,(SqlConnection)GetConnection());
				myCommand.CommandType=CommandType.Text;
				SqlDataAdapter ad=new SqlDataAdapter();
				ad.SelectCommand=myCommand;
				ad.Fill(ds,"PeriodSysAttSys");
				if(ds.Tables.Count>0)
					return ds;
				else
					return null;
			}
			else
			{
				// The date column is named sys_Date here and Date on SQL Server, so callers
				// reading the result see a different date column name per database.
				string cmd="Select P.*,A.Name,A.latinName from PeriodSysAttSys  P ,Attendancesys  A  where P.AttendanceSysGUID=A.GUID and PeriodSysGUID='"+GetOracleString(g)+"'ORDER BY p.sys_Date";
				OracleCommand myCommand= new OracleCommand();
				myCommand.Connection=(OracleConnection)GetConnection();
				myCommand.CommandText=cmd;
				// The Oracle GUID columns come back as byte arrays, so the rows are copied one by
				// one into a typed table instead of being filled by an adapter.
				OracleDataReader odr=myCommand.ExecuteReader();             
				DataTable Dt = new DataTable("PeriodSysAttSys");
				Dt.Columns.Add("GUID",Type.GetType("System.Guid"));
				Dt.Columns.Add("PERIODSYSGUID",Type.GetType("System.Guid"));
				Dt.Columns.Add("sys_Date",Type.GetType("System.DateTime"));
				Dt.Columns.Add("ATTENDANCESYSGUID",Type.GetType("System.Guid"));
				Dt.Columns.Add("Name");
				Dt.Columns.Add("Latinname");
				while(odr.Read())
				{
					DataRow row=Dt.NewRow();
					row["GUID"] =new Guid((byte[])odr["GUID"]);
					row["PERIODSYSGUID"] =new Guid((byte[])odr["PERIODSYSGUID"]);
					row["sys_Date"] =odr["sys_Date"];
					row["ATTENDANCESYSGUID"] =new Guid((byte[])odr["AttendanceSysGUID"]);
					row["Name"] = odr["Name"];
					row["Latinname"] =odr["Latinname"];
					Dt.Rows.Add(row);
				}
				odr.Close();
				myCommand.Dispose();
				ds.Tables.Add(Dt);
				return ds;
			}
		}
		/// <summary>
		/// Saves a whole period: the first row of the first table becomes the period, then the
		/// PeriodSysAttSys table replaces all of its links.
		/// </summary>
		public static Guid UpdateInsertPeriodSys(DataSet ds)
		{				

			Guid g=Guid.Empty;
			if(m_DataType==BaseClass.DataBaseType.SQLServer)
			{
				try
				{
				
					// This period save is not part of the transaction that the link replacement
					// opens afterwards, so a link failure does not undo it.
					g=UpdateInsertPeriodSys(ds.Tables[0].Rows[0]);
					UpdateInsertPeriodSysAttSys(ds.Tables[DbConst.Tables.PeriodSysAttSys],g);
				
				}
				catch(Exception exp)
				{
					g=Guid.Empty;
					throw(exp);
				}
			}
			else
			{
				try
				{
			
					g=UpdateInsertPeriodSys(ds.Tables[0].Rows[0]);
					// The Oracle branch takes the period GUID from the first row of the PeriodSys
					// table rather than from the returned value.
					UpdateInsertPeriodSysAttSys(ds.Tables[DbConst.Tables.PeriodSysAttSys],(Guid)ds.Tables[DbConst.Tables.PeriodSys].Rows[0]["GUID"]);

 
				}
				catch(Exception exp)
				{
					g=Guid.Empty;
					throw(exp);
				}
 			}
			return g;
		}
		/// <summary>
		/// Replaces every link of the period: all stored rows for g are deleted first, then each
		/// row of t is inserted again, all in one transaction that a failure rolls back. The table
		/// name of t is used as the SQL table name, so it must match the database table.
		/// </summary>
		public static void  UpdateInsertPeriodSysAttSys(DataTable t,Guid g)
		{
			// This SQL Server form puts the Guid's default text straight into the filter; the
			// Oracle branch below rebuilds the statement with GetOracleString.
			string cmd="DELETE "+t.TableName+" ";
			cmd+="WHERE  PeriodSysGUID ='"+g+"'";
			if(m_DataType==BaseClass.DataBaseType.SQLServer)
			{
				SqlTransaction tr=((SqlConnection)GetConnection()).BeginTransaction();
				SqlCommand myCommand = new SqlCommand(cmd,(SqlConnection)GetConnection(),tr);
				try
				{
					myCommand.ExecuteNonQuery();
				}
                catch(SqlException exp)
				{
					tr.Rollback();
					throw(exp);
				}
				finally
				{
					myCommand.Dispose();
				}
				// Each row insert joins tr; if one fails it rolls tr back and rethrows, so Commit
				// is never reached.
				foreach(DataRow r in t.Rows)
				{
					// DBNull converts to an empty string, so rows that lack a date or an
					// attendance GUID are skipped rather than inserted.
					if(r[DbConst.Fields.FldDate].ToString()!="" && r[DbConst.Fields.FldAttendanceSysGUID].ToString()!="")
						UpdateInsertPeriodSysAttSys(r,g,tr);

				}
				tr.Commit();

			}
			else
			{
				cmd="DELETE "+t.TableName+" ";
				cmd+="WHERE  PeriodSysGUID ='"+GetOracleString(g)+"'";
				OracleTransaction tr=((OracleConnection)GetConnection()).BeginTransaction();
				OracleCommand myCommand = new OracleCommand(cmd,(OracleConnection)GetConnection(),tr);
				try
				{
					myCommand.ExecuteNonQuery();
				}
				catch(OracleException exp)
				{
					tr.Rollback();
					throw(exp);
				}
				finally
				{
					myCommand.Dispose();
				}

				foreach(DataRow r in t.Rows)
				{
					if(r[DbConst.Fields.FldDate].ToString()!="" && r[DbConst.Fields.FldAttendanceSysGUID].ToString()!="")
						UpdateInsertPeriodSysAttSys(r,g,tr);
				}
				tr.Commit();
			}
		}
/// <summary>
/// Deletes the period and all of its links, and returns true whenever no exception is thrown.
/// </summary>
public static bool DeletePeriodSys(Guid g)
{
if(m_DataType==BaseClass.DataBaseType.SQLServer)
{
	// Both deletes go in one batch on SQL Server, with no transaction opened here.
	string cmd="DELETE From PeriodSys WHERE  GUID ='"+g+"' ";
	cmd+=" Delete from PeriodSysAttSys where PeriodSysGUID='"+g+"'";
	SqlCommand myCommand = new SqlCommand(cmd,(SqlConnection)GetConnection());
	try
	{
		myCommand.ExecuteNonQuery();
	}
	catch(SqlException exp)
	{
		throw(exp);
	}
	finally
	{
		myCommand.Dispose();
	}	
}
else
{	string cmd="DELETE From PeriodSys WHERE  GUID ='"+GetOracleString(g)+"' ";
	OracleCommand myCommand = new OracleCommand("",(OracleConnection)GetConnection());
	myCommand.CommandText=cmd;
	try
	{
		myCommand.ExecuteNonQuery();
	}
	catch(OracleException exp)
	{
		throw(exp);
	}
	finally
	{
		myCommand.Dispose();
	}	
	// On Oracle the links are removed by a second statement, so a failure here leaves the period
	// already deleted.
	cmd=" Delete from PeriodSysAttSys where PeriodSysGUID='"+GetOracleString(g)+"'";
	myCommand.CommandText=cmd;
	try
	{
		myCommand.ExecuteNonQuery();
	}
	catch(OracleException exp)
	{
		throw(exp);
	}
	finally
	{
		myCommand.Dispose();
	}	

}
return true;
}
		/// <summary>
		/// Copies every remaining row of an Oracle period query into the GetTableSchema shape. The
		/// reader's Num column goes into Number, and raw GUID bytes become Guids. The reader is not
		/// closed here, so the caller must close it.
		/// </summary>
		public static DataTable GetTable(OracleDataReader odr)
		{
			DataTable t=GetTableSchema();
			while(odr.Read())
			{
				DataRow r=t.NewRow();
				r["GUID"] = new Guid((byte[])odr["GUID"]);
				r["Number"] = odr["Num"];
				r["Code"] =odr["Code"];
				r["Name"] = odr["Name"];
				r["Latinname"] =odr["Latinname"];
				t.Rows.Add(r);
			}
			return t;
		}
	}
}
