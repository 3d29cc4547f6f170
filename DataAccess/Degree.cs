/*
 * Writes degree records from a DataTable to SQL Server. SaveDegree walks the rows: rows not marked
 * Deleted go through UpdateInsertDegree, which binds the row's fields to an update-or-insert
 * stored procedure, and deleted rows are removed by GUID through DbTools.DeleteRec.
 */
using System;
using System.Data;
using System.Data.SqlClient;//SQL Server .NET Data Provider
using System.Data.OracleClient;//Oracle Data Provider
namespace DataAccess
{
	/// <summary>
	/// Summary description for Degree.
	/// </summary>
	public class Degree : BaseClass
	{
		public Degree()
		{
		}

		public static void SaveDegree(DataTable degree )
		{
			
			try
			{
				foreach(DataRow r in degree.Rows)
				{
					// Unchanged rows are sent too, so every row that is not deleted is rewritten;
					// deleted rows are skipped here because reading their current values throws.
					if ( r.RowState != DataRowState.Deleted )
					{
						UpdateInsertDegree(r);
					}
					if( r.RowState ==DataRowState.Deleted && r.HasVersion(DataRowVersion.Original))
					{
						// A deleted row keeps its key only in the Original version, which
						// HasVersion confirms before it is read.
						Guid g = (Guid)r["GUID",DataRowVersion.Original];
						DbTools.DeleteRec(DbConst.Tables.Degree,g);
					}
				}

			}
			
			catch (SqlException se)
			{
				throw se;
			}
		}

		public static void UpdateInsertDegree(DataRow r)
		{
			switch(m_DataType)
			{
				case BaseClass.DataBaseType.SQLServer:					
			{	
				SqlConnection cnn= (SqlConnection) GetConnection();
				SqlCommand cmd = new SqlCommand(DbConst.StoredProcedure.prcDegree_UpdateInsert,cnn);
				cmd.CommandType = CommandType.StoredProcedure;			
				// The GUID goes through ToString, so the column may hold a Guid or a GUID-format
				// string; a DBNull value becomes an empty string and the Guid constructor throws
				// FormatException.
				cmd.Parameters.Add(DbConst.Param.GUID,System.Data.SqlDbType.UniqueIdentifier).Value = new Guid(r[DbConst.Fields.FldGUID].ToString());
				cmd.Parameters.Add(DbConst.Param.Code,System.Data.SqlDbType.VarChar).Value        = r[DbConst.Fields.FldCode];
				cmd.Parameters.Add(DbConst.Param.Name,System.Data.SqlDbType.VarChar).Value       = r[DbConst.Fields.FldName];
				cmd.Parameters.Add(DbConst.Param.LatinName,System.Data.SqlDbType.VarChar).Value  = r[DbConst.Fields.FldLatinName];
				cmd.Parameters.Add(DbConst.Param.Minimum,System.Data.SqlDbType.Int).Value        = r[DbConst.Fields.FldMinimum];
				cmd.Parameters.Add(DbConst.Param.Maximum,System.Data.SqlDbType.Int).Value        = r[DbConst.Fields.FldMaximum];
				cmd.Parameters.Add(DbConst.Param.Notes,System.Data.SqlDbType.VarChar).Value      = r[DbConst.Fields.FldNotes];
				cmd.Parameters.Add(DbConst.Param.Number,System.Data.SqlDbType.Int).Value         = r[DbConst.Fields.FldNumber];

				try
				{
					cmd.ExecuteNonQuery();			
				}

				catch (SqlException se)
				{
					throw se;				
				}
				catch  (Exception ex)
				{
					throw ex;				
				}
				finally
				{
					cmd.Dispose();
				}
			}
			break;
			}
		}
	}
}
