/*
 * Saves and approves employee deletion time-state records, on SQL Server only.
 * UpdateInsertEmpDelTimeStates copies a DataRow's fields into the procedure named by
 * DbConst.StoredProcedure.prcEmpDelTimeState_UpdateInsert, inside the caller's transaction. It
 * returns the row's GUID, or Guid.Empty on a SqlException or on any other database type.
 * ApproveEmpDelTimeState then sets State to 1 for one record by GUID.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using System.Data.OracleClient;
namespace DataAccess
{
	/// <summary>
	/// Summary description for ManualTimeState_Del.
	/// </summary>
	public class ManualTimeState_Del : BaseClass
	{
		public ManualTimeState_Del()
		{			
		}

		#region Public Methods
		/// <summary>
		/// The Function insert or update Emp Del Time State .
		/// </summary>
		/// <param name="r">DataRow</param>
		/// <param name="tr">DbTransaction</param>
		/// <returns>GUID for Insert or Update, GUID.Empty for error</returns>
        public static Guid UpdateInsertEmpDelTimeStates(DataRow r, System.Data.Common.DbTransaction tr)
        {
            // Stays Guid.Empty on non-SQL Server databases, since this method has no Oracle
            // branch.
            Guid result = Guid.Empty;
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlCommand cmd = new SqlCommand(DbConst.StoredProcedure.prcEmpDelTimeState_UpdateInsert, (SqlConnection)GetConnection());
                cmd.CommandType = CommandType.StoredProcedure;
                // tr must be a SqlTransaction or null; the procedure joins that transaction, and
                // nothing here commits or rolls it back.
                cmd.Transaction = (SqlTransaction)tr;

                // A DBNull GUID fails this cast before the try block, so the resulting
                // InvalidCastException propagates.
                Guid guid = (Guid)r[DbConst.Fields.FldGUID];

                cmd.Parameters.Add(DbConst.Param.GUID, SqlDbType.UniqueIdentifier).Value = guid;
                cmd.Parameters.Add(DbConst.Param.Number, SqlDbType.Int).Value = r[DbConst.Fields.FldNumber];
                cmd.Parameters.Add(DbConst.Param.Type, SqlDbType.Int).Value = r[DbConst.Fields.FldType];
                cmd.Parameters.Add(DbConst.Param.EmpGUID, SqlDbType.UniqueIdentifier).Value = r[DbConst.Fields.FldEmpGUID];
                cmd.Parameters.Add(DbConst.Param.TimeStateGUID, SqlDbType.UniqueIdentifier).Value = r[DbConst.Fields.FldTimeStateGUID];
                cmd.Parameters.Add(DbConst.Param.StartDate, SqlDbType.DateTime).Value = r[DbConst.Fields.FldStartDate];
                cmd.Parameters.Add(DbConst.Param.EndDate, SqlDbType.DateTime).Value = r[DbConst.Fields.FldEndDate];
                cmd.Parameters.Add("@StartTime", SqlDbType.DateTime).Value = r[DbConst.Fields.FldStartTime];
                cmd.Parameters.Add("@EndTime", SqlDbType.DateTime).Value = r[DbConst.Fields.FldEndTime];
                cmd.Parameters.Add("@InSpecificDays", SqlDbType.Bit).Value = r["InSpecificDays"];
                cmd.Parameters.Add("@InDays", SqlDbType.VarChar).Value = r["InDays"];
                cmd.Parameters.Add("@EnteredUserGUID", SqlDbType.UniqueIdentifier).Value = r["EnteredUserGUID"];
                cmd.Parameters.Add("@ApprovedUserGUID", SqlDbType.UniqueIdentifier).Value = r["ApprovedUserGUID"];
                cmd.Parameters.Add("@Flag", SqlDbType.BigInt).Value = r["Flag"];
                cmd.Parameters.Add(DbConst.Param.Notes, SqlDbType.VarChar).Value = r[DbConst.Fields.FldNotes];
                cmd.Parameters.Add("@State", SqlDbType.Int).Value = r["State"];
                // Unlike UpdateInsertEmpTimeStates, a null ForAllEmp is passed as DBNull, and
                // there are no ForJobGUID, ForClassGUID, ParentGUID, ForDetEmp or SubType
                // parameters. Every column read here must exist in the table behind r, or the
                // indexer throws.
                cmd.Parameters.Add("@ForAllEmp", SqlDbType.Bit).Value = r["ForAllEmp"];
                cmd.Parameters.Add("@ForDepGUID", SqlDbType.UniqueIdentifier).Value = r["ForDepGUID"];
                cmd.Parameters.Add("@ForAttSysGUID", SqlDbType.UniqueIdentifier).Value = r["ForAttSysGUID"];
                cmd.Parameters.Add("@ForCalcTemplateGUID", SqlDbType.UniqueIdentifier).Value = r["ForCalcTemplateGUID"];
                cmd.Parameters.Add("@ForClass1", SqlDbType.VarChar).Value = r["ForClass1"];
                cmd.Parameters.Add("@ForClass2", SqlDbType.VarChar).Value = r["ForClass2"];


                // Only SqlException becomes Guid.Empty; other exceptions propagate, and the
                // command is disposed in every case.
                try
                {
                    cmd.ExecuteNonQuery();
                    result = guid;
                }
                catch (SqlException)
                {
                    return Guid.Empty;
                }
                finally
                {
                    cmd.Dispose();
                }
            }
            return result;           
        }

        /// <summary>
        /// Sets State to 1 on one EmpDelTimeState row, outside any transaction. Returns true once
        /// the update runs, even if no row matched, and false on non-SQL Server databases;
        /// exceptions propagate.
        /// </summary>
        public static bool ApproveEmpDelTimeState(Guid timestateGUID)
        {
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlCommand cmd = new SqlCommand("", (SqlConnection)GetConnection());
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "UPDATE EmpDelTimeState Set State = 1 WHERE GUID = @GUID";
                cmd.Parameters.Add(new SqlParameter("@GUID", timestateGUID));
                cmd.ExecuteNonQuery();
                return true;
            }
            return false;
        }
        #endregion
    }
}
