/*
 * Lists the sessions connected to the current SQL Server database and ends a session by its id,
 * both over the shared connection from GetConnection.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;


namespace DataAccess
{
	/// <summary>
	/// Summary description for ToolsData.
	/// </summary>
	public class ToolsData : BaseClass
	{
		public ToolsData()
		{

		}

        public static bool KillConnection(short spid)
        {
            // The short id is appended as decimal text to form a T-SQL KILL statement. Any
            // exception yields false instead of propagating.
            SqlCommand cmd = new SqlCommand("kill " + spid.ToString(), (SqlConnection)GetConnection());
            try
            {
                cmd.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

		public static DataTable GetCurrentConnections()
		{
			DataTable dt = new DataTable();
			DataColumn dc = new DataColumn("loginame",typeof(string));
			dt.Columns.Add(dc);
			dc = new DataColumn("hostname",typeof(string));
			dt.Columns.Add(dc);
			// These three columns are returned with no rows when the database type is not SQL
			// Server.
			dc = new DataColumn("spid" , typeof(Int16));
			dt.Columns.Add(dc);
			
			if (m_DataType == BaseClass.DataBaseType.SQLServer)
			{
				SqlCommand cmd = new SqlCommand(DbConst.StoredProcedure.prcDatabase_getCurrentConnections, (SqlConnection)GetConnection());
				cmd.CommandType = CommandType.StoredProcedure;
				
				// The procedure receives the name of the database that the shared connection is
				// currently using.
				cmd.Parameters.Add(DbConst.Param.DataBaseName , SqlDbType.VarChar) .Value 
                    = ((SqlConnection)GetConnection()).Database;
				try
				{
					cmd.ExecuteNonQuery();
					SqlDataReader dr = cmd.ExecuteReader() ;
					DataRow r;
					while(dr.Read())
					{
						r = dt.NewRow();
						// Reader columns are read by position: 0 is the smallint spid, 1 the login
						// name and 2 the host name. A NULL in any of them throws.
						r["spid"] = dr.GetInt16(0);
						r["loginame"] = dr.GetString(1);
						r["hostname"] = dr.GetString(2);
						dt.Rows.Add(r) ;
					}
					dr.Close();
				}
				catch(SqlException exp)
				{ 
					throw exp ; 
				}
				finally
				{cmd.Dispose();}
			}
			return dt;

		}
	}
}
