/*
 * Saves and reads manual time-state records and employee time-state records, using SQL Server or
 * Oracle as chosen by the inherited m_DataType. The save methods copy a DataRow's fields into the
 * parameters of a stored procedure. That procedure runs on the shared connection from
 * GetConnection inside the caller's transaction. They return the row's GUID on success, or
 * Guid.Empty when the database throws. UpdateInsertEmpTimeStates can also replace the detail
 * employee rows under a parent, and GetEmpTimeStateDetOf reads them back in Number order.
 * GetTableSchema defines the eight-column table that GetTable fills from an Oracle reader, turning
 * RAW bytes back into Guids.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using System.Data.OracleClient;
namespace DataAccess
{
	/// <summary>
	/// Summary description for ManualTimeState.
	/// </summary>
	public class ManualTimeState : BaseClass
	{
		public ManualTimeState()
		{			
		}

		#region Public Methods
		/// <summary>
		/// The Function insert or Update ManualTimeState .
		/// </summary>
		/// <param name="r">DataRow</param>
		/// <param name="tr">DbTransaction</param>
		/// <returns>GUID for Insert or Update, GUID.Empty for error</returns>
		public static Guid UpdateInsertManualTimeStates(DataRow r, System.Data.Common.DbTransaction tr)
		{
			Guid result = Guid.Empty;
			// Any value of m_DataType other than SQLServer falls through to the Oracle branch
			// below.
			if (m_DataType == BaseClass.DataBaseType.SQLServer)
			{
                SqlCommand cmd = new SqlCommand(DbConst.StoredProcedure.prcManualTimeState_UpdateInsert, (SqlConnection)GetConnection());
                cmd.CommandType = CommandType.StoredProcedure;
                // On SQL Server, tr must be a SqlTransaction (or null) or the cast throws. Binding
                // it makes the procedure part of the caller's transaction, and nothing in this
                // method commits or rolls it back.
                cmd.Transaction = (SqlTransaction)tr;

				// A DBNull GUID fails this cast with an InvalidCastException, which the
				// SqlException handler below does not catch.
				Guid guid = (Guid)r[DbConst.Fields.FldGUID];

				cmd.Parameters.Add(DbConst.Param.GUID , SqlDbType.UniqueIdentifier).Value = guid;
				cmd.Parameters.Add(DbConst.Param.Number , SqlDbType.Int).Value = r[DbConst.Fields.FldNumber];
				cmd.Parameters.Add(DbConst.Param.EmpGUID , SqlDbType.UniqueIdentifier).Value = r[DbConst.Fields.FldEmpGUID];
				cmd.Parameters.Add(DbConst.Param.TimeStateGUID , SqlDbType.UniqueIdentifier).Value = r[DbConst.Fields.FldTimeStateGUID];
				cmd.Parameters.Add(DbConst.Param.StartDate , SqlDbType.DateTime).Value = r[DbConst.Fields.FldStartDate];
				cmd.Parameters.Add(DbConst.Param.EndDate , SqlDbType.DateTime).Value = r[DbConst.Fields.FldEndDate];
				cmd.Parameters.Add(DbConst.Param.UserGUID , SqlDbType.UniqueIdentifier).Value = r[DbConst.Fields.FldUserGUID];
				cmd.Parameters.Add(DbConst.Param.Notes , SqlDbType.VarChar).Value = r[DbConst.Fields.FldNotes];

				// Only SqlException is turned into Guid.Empty; any other exception propagates. The
				// command is disposed either way.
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
				return result;
				
			}
            // The Oracle parameter names are literal strings that must match the argument names of
            // the procedure named by DbConst.StoredProcedure.prcMT_INS.
            OracleCommand Ocmd = new OracleCommand(DbConst.StoredProcedure.prcMT_INS, (OracleConnection)GetConnection());
            Ocmd.CommandType = CommandType.StoredProcedure;
            Ocmd.Transaction = (OracleTransaction)tr;

           
            // Each Guid is sent as RAW through ToByteArray, and GetTable reverses this with new
            // Guid(byte[]). A DBNull in GUID, EmpGUID or TimeStateGUID fails the cast here,
            // whereas the SQL Server branch passes EmpGUID and TimeStateGUID through as they are.
            Ocmd.Parameters.Add("GUIDParam", OracleType.Raw).Value = ((Guid)r[DbConst.Fields.FldGUID]).ToByteArray();
            Ocmd.Parameters.Add("NumParam", OracleType.Number).Value = r[DbConst.Fields.FldNumber];
            Ocmd.Parameters.Add("EmpGUIDParam", OracleType.Raw).Value = ((Guid)r[DbConst.Fields.FldEmpGUID]).ToByteArray();
            Ocmd.Parameters.Add("TimeStateGUIDParam", OracleType.Raw).Value = ((Guid)r[DbConst.Fields.FldTimeStateGUID]).ToByteArray();
            Ocmd.Parameters.Add("StartDateParam", OracleType.DateTime).Value = r[DbConst.Fields.FldStartDate];
            Ocmd.Parameters.Add("EndDateParam", OracleType.DateTime).Value = r[DbConst.Fields.FldEndDate];
            // The user GUID comes from GetCurrentUserInfo, not from the row's UserGUID field that
            // the SQL Server branch uses.
            Ocmd.Parameters.Add("UserGUIDParam", OracleType.Raw).Value = GetCurrentUserInfo().m_Guid.ToByteArray();
            Ocmd.Parameters.Add("NotesParam", OracleType.VarChar).Value = r[DbConst.Fields.FldNotes];
                                      
            Guid guid_ = (Guid)r[DbConst.Fields.FldGUID];
            try
            {
                Ocmd.ExecuteNonQuery();
                result = guid_;
            }
            catch (OracleException)
            {
                return Guid.Empty;
            }
            finally
            {
                Ocmd.Dispose();
            }
            return result;

        }


		/// <summary>
		/// The Function insert or update Emp Time State .
		/// </summary>
		/// <param name="r">DataRow</param>
		/// <param name="tr">DbTransaction</param>
		/// <param name="det">Detail employees table or null</param>
		/// <returns>GUID for Insert or Update, GUID.Empty for error</returns>
        public static Guid UpdateInsertEmpTimeStates(DataRow r, System.Data.Common.DbTransaction tr, DataTable det = null)
        {
            // Stays Guid.Empty when the database type is not SQL Server, since this method has no
            // Oracle branch.
            Guid result = Guid.Empty;
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlCommand cmd = new SqlCommand(DbConst.StoredProcedure.prcEmpTimeState_UpdateInsert, (SqlConnection)GetConnection());
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Transaction = (SqlTransaction)tr;

                Guid guid = (Guid)r[DbConst.Fields.FldGUID];

                cmd.Parameters.Add(DbConst.Param.GUID, SqlDbType.UniqueIdentifier).Value = guid;
                cmd.Parameters.Add(DbConst.Param.Number, SqlDbType.Int).Value = r[DbConst.Fields.FldNumber];
                cmd.Parameters.Add(DbConst.Param.Type, SqlDbType.Int).Value = r[DbConst.Fields.FldType];
                cmd.Parameters.Add(DbConst.Param.EmpGUID, SqlDbType.UniqueIdentifier).Value = r[DbConst.Fields.FldEmpGUID];
                cmd.Parameters.Add(DbConst.Param.TimeStateGUID, SqlDbType.UniqueIdentifier).Value = r[DbConst.Fields.FldTimeStateGUID];
                cmd.Parameters.Add(DbConst.Param.StartDate, SqlDbType.DateTime).Value = r[DbConst.Fields.FldStartDate];
                cmd.Parameters.Add(DbConst.Param.EndDate, SqlDbType.DateTime).Value = r[DbConst.Fields.FldEndDate];
                // These parameters use literal column names. The table behind r must contain each
                // column, or the indexer throws before any SQL runs.
                cmd.Parameters.Add("@StartTime", SqlDbType.DateTime).Value = r[DbConst.Fields.FldStartTime];
                cmd.Parameters.Add("@EndTime", SqlDbType.DateTime).Value = r[DbConst.Fields.FldEndTime];
                cmd.Parameters.Add("@InSpecificDays", SqlDbType.Bit).Value = r["InSpecificDays"];
                cmd.Parameters.Add("@InDays", SqlDbType.VarChar).Value = r["InDays"];
                cmd.Parameters.Add("@EnteredUserGUID", SqlDbType.UniqueIdentifier).Value = r["EnteredUserGUID"];
                cmd.Parameters.Add("@ApprovedUserGUID", SqlDbType.UniqueIdentifier).Value = r["ApprovedUserGUID"];
                cmd.Parameters.Add("@Flag", SqlDbType.BigInt).Value = r["Flag"];
                cmd.Parameters.Add(DbConst.Param.Notes, SqlDbType.VarChar).Value = r[DbConst.Fields.FldNotes];
                cmd.Parameters.Add("@State", SqlDbType.Int).Value = r["State"];
                // A null ForAllEmp is sent as 0, while the other nullable fields above and below
                // go through as DBNull.
                cmd.Parameters.Add("@ForAllEmp", SqlDbType.Bit).Value = (r.IsNull("ForAllEmp") ? 0 : r["ForAllEmp"]);
                cmd.Parameters.Add("@ForDepGUID", SqlDbType.UniqueIdentifier).Value = r["ForDepGUID"];
                cmd.Parameters.Add("@ForAttSysGUID", SqlDbType.UniqueIdentifier).Value = r["ForAttSysGUID"];
                cmd.Parameters.Add("@ForCalcTemplateGUID", SqlDbType.UniqueIdentifier).Value = r["ForCalcTemplateGUID"];
                cmd.Parameters.Add("@ForClass1", SqlDbType.VarChar).Value = r["ForClass1"];
                cmd.Parameters.Add("@ForClass2", SqlDbType.VarChar).Value = r["ForClass2"];
                // These five parameters accept rows whose table lacks the column. An absent or
                // null value becomes Guid.Empty, 0 or an empty string, so the procedure never
                // receives DBNull for them.
                cmd.Parameters.Add(new SqlParameter("@ForJobGUID", (!r.Table.Columns.Contains("ForJobGUID") || r.IsNull("ForJobGUID")) ? Guid.Empty : r["ForJobGUID"] ));
                cmd.Parameters.Add(new SqlParameter("@ForClassGUID", (!r.Table.Columns.Contains("ForClassGUID") || r.IsNull("ForClassGUID")) ? Guid.Empty : r["ForClassGUID"] ));
                cmd.Parameters.Add(new SqlParameter("@ParentGUID", (!r.Table.Columns.Contains("ParentGUID") || r.IsNull("ParentGUID")) ? Guid.Empty : r["ParentGUID"] ));
                cmd.Parameters.Add(new SqlParameter("@ForDetEmp", (!r.Table.Columns.Contains("ForDetEmp") || r.IsNull("ForDetEmp")) ? 0: r["ForDetEmp"] ));
                cmd.Parameters.Add(new SqlParameter("@SubType", (!r.Table.Columns.Contains("SubType") || r.IsNull("SubType")) ? "" : r["SubType"] ));

                try
                {
                    cmd.ExecuteNonQuery();
                    // When det is null, existing detail rows are left untouched; when det is
                    // given, they are replaced.
                    if(det != null)
                    {
                        int i = 0;
                        // All details for this parent are deleted first, so an empty det clears
                        // them. Reusing cmd keeps the delete and the inserts on the same
                        // connection and transaction as the procedure call.
                        cmd.CommandText = "DELETE emptimestateDet WHERE ParentGUID = @ParentGUID";
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new SqlParameter("@ParentGUID",  guid ));
                        cmd.ExecuteNonQuery();
                        // Each detail gets a fresh GUID and a Number equal to its position in
                        // det.Rows. For example, three rows are stored as 0, 1 and 2, the order in
                        // which GetEmpTimeStateDetOf returns them.
                        foreach (DataRow row in det.Rows)
                        {                        
                            cmd.CommandText = "INSERT INTO emptimestateDet SELECT @GUID, @Number, @ParentGUID, @EmpGUID, @Notes";
                            cmd.CommandType = CommandType.Text;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SqlParameter("@GUID",  Guid.NewGuid()));
                            cmd.Parameters.Add(new SqlParameter("@Number",  i));
                            cmd.Parameters.Add(new SqlParameter("@ParentGUID",  guid));
                            // Every det row needs a non-null EmpGUID; a DBNull fails the cast with
                            // an exception that the SqlException handler does not catch.
                            cmd.Parameters.Add(new SqlParameter("@EmpGUID",  (Guid)row["EmpGUID"]));
                            // A null Notes is sent as an empty string, not as DBNull.
                            cmd.Parameters.Add(new SqlParameter("@Notes",  row.IsNull("Notes") ? "": row["Notes"] ));                            
                            cmd.ExecuteNonQuery();
                            i++;
                        }                            
                    }
                    // Set only after the procedure and every detail statement have succeeded.
                    result = guid;
                }
                catch (SqlException)
                {
                    // If a statement fails partway, the earlier statements remain in tr, because
                    // this method does not roll the transaction back.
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
        /// Sets State to 1 for one employee time state by GUID, outside any transaction. Returns
        /// true once the update runs, even if no row matched, and false on non-SQL Server
        /// databases. Database exceptions propagate.
        /// </summary>
        public static bool ApproveEmpTimeState(Guid timestateGUID)
        {
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlCommand cmd = new SqlCommand("", (SqlConnection)GetConnection());
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "UPDATE EMPTIMESTATE Set State = 1 WHERE GUID = @GUID";
                cmd.Parameters.Add(new SqlParameter("@GUID", timestateGUID));
                cmd.ExecuteNonQuery();
                return true;
            }
            return false;
        }
        /// <summary>
		/// Get Table From OracleReader.
		/// </summary>
		/// <param name="odr">OracleDataReader</param>
		/// <returns>DataTable</returns>
		public static DataTable GetTable(OracleDataReader odr)
		{
			DataTable dt = GetTableSchema();
			// Reads until the reader is exhausted; an empty result gives an empty table that still
			// has the full schema.
			while(odr.Read())
			{     
				DataRow dr = dt.NewRow();     
				// The GUID columns arrive as RAW byte arrays, so a NULL in any of them fails the
				// byte[] cast. The Oracle column Num is stored in the Number column.
				dr["GUID"] = new Guid((byte[])odr["GUID"]);
				dr["Number"] = odr["Num"];				
				dr["EmpGuid"] = new Guid((byte[])odr["EmpGuid"]);
				dr["TimeStateGuid"] = new Guid((byte[])odr["TimeStateGuid"]);
				dr["StartDate"] = odr["StartDate"];
				dr["EndDate"] = odr["EndDate"];
				dr["UserGUID"] = new Guid((byte[])odr["UserGuid"]);
				dr["Notes"] =  odr["Notes"];			
				
				dt.Rows.Add(dr);
			}
			return dt;
		}
		/// <summary>
		/// Get Empty Table With Schema.
		/// </summary>
		/// <returns>DataTable</returns>
		public static DataTable GetTableSchema()
		{
			// The table has eight columns whose names match those GetTable assigns, so the two
			// methods must change together.
			DataTable dt = new DataTable(DbConst.Tables.ManualTimeState);
			DataColumn	dc = new DataColumn("GUID",System.Type.GetType("System.Guid"));
			dt.Columns.Add(dc);
			dc = new DataColumn("Number",System.Type.GetType("System.Int32"));
			dt.Columns.Add(dc);
			
			dc = new DataColumn("EmpGuid",System.Type.GetType("System.Guid"));
			dt.Columns.Add(dc);
			dc = new DataColumn("TimeStateGuid",System.Type.GetType("System.Guid"));
			dt.Columns.Add(dc);
			dc = new DataColumn("StartDate",System.Type.GetType("System.DateTime"));
			dt.Columns.Add(dc);
			dc = new DataColumn("EndDate",System.Type.GetType("System.DateTime"));
			dt.Columns.Add(dc);
			dc = new DataColumn("UserGUID",System.Type.GetType("System.Guid"));
			dt.Columns.Add(dc);
			dc = new DataColumn("Notes",System.Type.GetType("System.String"));
			dt.Columns.Add(dc);
			
		

			return dt;
		}

        /// <summary>
        /// Always queries SQL Server, whatever m_DataType says. The join adds each detail's
        /// employee Code, Name and LatinName, and drops details whose EmpGUID has no Employee row.
        /// ORDER BY ts.Number restores the order in which UpdateInsertEmpTimeStates numbered the
        /// rows.
        /// </summary>
        public static DataTable GetEmpTimeStateDetOf(Guid parentGUID)
        {
            SqlDataAdapter adp = new SqlDataAdapter("SELECT ts.*, e.Code, e.Name, e.LatinName FROM EmpTimeStateDet as ts" +
                " INNER JOIN Employee as e on e.GUID = ts.EmpGUID" +
                " WHERE ParentGUID = @ParentGUID ORDER BY ts.Number", (SqlConnection)GetConnection());

            adp.SelectCommand.Parameters.Add(new SqlParameter("@parentGUID", parentGUID));
            DataTable tbl = new DataTable("EmpTimeStateDet");
            // A parent with no details gives an empty table that carries the query's columns.
            adp.Fill(tbl);
            return tbl;
        }
        #endregion
    }
}
