using System;
using System.Data;
using System.Data.SqlClient;

namespace DataAccess
{
	public class Maintenance: BaseClass
	{
		public Maintenance()
		{
		}

		/// <summary>
		/// Runs the cleanup stored procedure inside a transaction; it returns false when the
		/// procedure fails and is rolled back.
		/// </summary>
		public static bool prcMaintenance_DelRepeatedEmpAttSys()
		{
			SqlConnection sqlConn = (SqlConnection)BaseClass.GetConnection();
			SqlCommand cmd = new SqlCommand("prcMaintenance_DelRepeatedEmpAttSys", sqlConn);
			cmd.CommandType = CommandType.StoredProcedure;
			SqlTransaction transaction = sqlConn.BeginTransaction(IsolationLevel.ReadCommitted, DbConst.Trans.UpdateInsertJobs);
			cmd.Transaction = transaction;
			try
			{
				cmd.ExecuteNonQuery();
				transaction.Commit();
			}
			catch(Exception ex)
			{
				string str = ex.Message;
				// Rollback uses the transaction name given to BeginTransaction, so both must name
				// the same value.
				transaction.Rollback(DbConst.Trans.UpdateInsertJobs);
				return false;
			}
			return true;
		}
		
	}
}
