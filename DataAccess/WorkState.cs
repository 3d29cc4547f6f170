/*
 * Reads and writes work-state definitions and each employee's work-state history through the
 * connection returned by GetConnection. Most queries cast that connection to SqlConnection and so
 * run only on SQL Server. UpdateInsertWorkState alone branches on m_DataType and has an Oracle
 * path, and GetTable turns that database's raw GUID bytes back into Guid rows built on the
 * GetTableSchema layout. The save methods run on a transaction supplied by the caller, who keeps
 * commit and rollback, while ChangeEmpWorkState and the query methods take no transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Data.Common;
using System.Windows.Forms;

namespace DataAccess
{
    #region Structs and helper classes

    public class WorkState : BaseClass
    {
        public enum State { New, Update };

        #region Constructors
        public WorkState()
        { }
        #endregion

        #region Methods
        /// <summary>
        /// Returns every WorkState row sorted by Code. Fill creates the table from the result
        /// schema even when no rows match, so in that case the caller gets an empty table rather
        /// than null.
        /// </summary>
        public static DataTable GetWorkState()
        {
            DataSet ds = new DataSet();
            SqlCommand selectCMD = new SqlCommand("SELECT * FROM WorkState order by Code", (SqlConnection)GetConnection());
            selectCMD.CommandType = CommandType.Text;
            SqlDataAdapter adaptor = new SqlDataAdapter();
            adaptor.SelectCommand = selectCMD;
            adaptor.Fill(ds);

            if (ds.Tables.Count <= 0)
                return null;
            else
                return ds.Tables[0];
        }
        /// <summary>
        /// Builds an empty nine-column table named by DbConst.Tables.WorkState. GetTable fills rows
        /// against these column names and types, so renaming a column here must be matched there.
        /// </summary>
        public static DataTable GetTableSchema()
        {

            DataTable workStateTable = new DataTable(DbConst.Tables.WorkState);

            DataColumn column = new DataColumn("GUID", Type.GetType("System.Guid"));
            workStateTable.Columns.Add(column);

            column = new DataColumn("Number", Type.GetType("System.Int32"));
            workStateTable.Columns.Add(column);

            column = new DataColumn("Code", Type.GetType("System.String"));
            workStateTable.Columns.Add(column);

            column = new DataColumn("Name", Type.GetType("System.String"));
            workStateTable.Columns.Add(column);

            column = new DataColumn("LatinName", Type.GetType("System.String"));
            workStateTable.Columns.Add(column);

            column = new DataColumn("ProcessAttendance", Type.GetType("System.Boolean"));
            workStateTable.Columns.Add(column);

            column = new DataColumn("ProcessPayRoll", Type.GetType("System.Boolean"));
            workStateTable.Columns.Add(column);

            column = new DataColumn("InService", Type.GetType("System.Boolean"));
            workStateTable.Columns.Add(column);

            column = new DataColumn("Paid", Type.GetType("System.Boolean"));
            workStateTable.Columns.Add(column);

            return workStateTable;
        }

        /// <summary>
        /// Reads the reader to its end, adding one row per record, and does not close the reader.
        /// GUID arrives as raw bytes, which must be exactly 16 long or the Guid constructor throws,
        /// and the reader's Num column maps to Number. Paid is not read, so it stays DBNull in
        /// every row built here.
        /// </summary>
        public static DataTable GetTable(OracleDataReader odr)
        {
            DataTable workStateTable = GetTableSchema();

            while (odr.Read())
            {
                DataRow newRow = workStateTable.NewRow();

                newRow["GUID"] = new Guid((byte[])odr["GUID"]);
                newRow["Number"] = odr["Num"];
                newRow["Code"] = odr["Code"];
                newRow["Name"] = odr["Name"];
                newRow["LatinName"] = odr["LatinName"];
                newRow["ProcessAttendance"] = odr["ProcessAttendance"];
                newRow["ProcessPayRoll"] = odr["ProcessPayRoll"];
                newRow["InService"] = odr["InService"];

                workStateTable.Rows.Add(newRow);
            }

            return workStateTable;
        }

        /// <summary>
        /// Unboxes the value as bool, so true gives 1 and false gives 0; DBNull or any other
        /// non-bool value throws InvalidCastException.
        /// </summary>
        public static int GetInt(object value)
        {
            return ((bool)value) ? 1 : 0;
        }

        /// <summary>
        /// Every row not in the Deleted state, unchanged ones included, is sent to the upsert
        /// procedure, and deleted rows are removed by GUID. AcceptChanges is not called, so row
        /// states stay as they were. A null table does nothing.
        /// </summary>
        public static void SaveWorkStates(DataTable workstate, DbTransaction trans)
        {
            try
            {
                if (workstate != null)
                {
                    foreach (DataRow row in workstate.Rows)
                    {
                        if (row.RowState != DataRowState.Deleted)
                            UpdateInsertWorkState(row, trans);
                        // The current values of a deleted row can't be read, so the GUID comes
                        // from the Original version. The HasVersion check keeps that read from
                        // throwing.
                        if (row.RowState == DataRowState.Deleted && row.HasVersion(DataRowVersion.Original))
                        {
                            Guid guid = (Guid)row["GUID", DataRowVersion.Original];
                            DbTools.DeleteRec(DbConst.Tables.WorkState, guid, trans);
                        }
                    }
                }
            }
            catch (SqlException sep)
            {
                throw sep;
            }
        }

        /// <summary>
        /// Runs one upsert stored procedure for the row inside trans, whose type must match the
        /// connection type chosen by m_DataType. The row must hold every field named through
        /// DbConst.Fields, and on SQL Server also Paid. The command is disposed in finally, while
        /// the connection is not closed here.
        /// </summary>
        public static void UpdateInsertWorkState(DataRow r, DbTransaction trans)
        {
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlConnection conn = (SqlConnection)GetConnection();
                SqlCommand cmd = new SqlCommand(DbConst.StoredProcedure.prcWorkState_UpdateInsert, conn, (SqlTransaction)trans);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(DbConst.Param.GUID, SqlDbType.UniqueIdentifier).Value = r[DbConst.Fields.FldGUID];
                cmd.Parameters.Add(DbConst.Param.Code, SqlDbType.VarChar).Value = r[DbConst.Fields.FldCode];
                cmd.Parameters.Add(DbConst.Param.Name, SqlDbType.VarChar).Value = r[DbConst.Fields.FldName];
                cmd.Parameters.Add(DbConst.Param.LatinName, SqlDbType.VarChar).Value = r[DbConst.Fields.FldLatinName];
                cmd.Parameters.Add(DbConst.Param.Number, SqlDbType.Int).Value = r[DbConst.Fields.FldNumber];
                cmd.Parameters.Add(DbConst.Param.ProcessAttendance, SqlDbType.Bit).Value = r[DbConst.Fields.FldProcessAttendance];
                cmd.Parameters.Add(DbConst.Param.ProcessPayRoll, SqlDbType.Bit).Value = r[DbConst.Fields.FldProcessPayRoll];
                cmd.Parameters.Add(DbConst.Param.InService, SqlDbType.Bit).Value = r[DbConst.Fields.FldInService];
                // Paid is bound by a literal name with an inferred type, unlike the typed DbConst
                // parameters above.
                cmd.Parameters.AddWithValue("@Paid", r["Paid"]);
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (SqlException sep)
                {
                    throw sep;
                }
                finally
                {
                    cmd.Dispose();
                }
            }
            else
            {
                OracleConnection conn = (OracleConnection)GetConnection();
                OracleCommand cmd = new OracleCommand(DbConst.StoredProcedure.prcWorkState_UpdateInsert, conn, (OracleTransaction)trans);
                cmd.CommandType = CommandType.StoredProcedure;
                // The Guid is sent as its 16-byte array, the same raw form GetTable converts back,
                // and the boolean fields go as Number.
                cmd.Parameters.Add("GUIDParam", OracleType.Raw).Value = ((Guid)r[DbConst.Fields.FldGUID]).ToByteArray();
                cmd.Parameters.Add("CodeParam", OracleType.VarChar).Value = r[DbConst.Fields.FldCode];
                cmd.Parameters.Add("NameParam", OracleType.VarChar).Value = r[DbConst.Fields.FldName];
                cmd.Parameters.Add("LatinNameParam", OracleType.VarChar).Value = r[DbConst.Fields.FldLatinName];
                cmd.Parameters.Add("ProcessAttendanceParam", OracleType.Number).Value = r[DbConst.Fields.FldProcessAttendance];
                cmd.Parameters.Add("ProcessPayRollParam", OracleType.Number).Value = r[DbConst.Fields.FldProcessPayRoll];
                cmd.Parameters.Add("InServiceParam", OracleType.Number).Value = r[DbConst.Fields.FldInService];
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (SqlException sep)
                {
                    throw sep;
                }
                finally
                {
                    cmd.Dispose();
                }
            }
        }


        /// <summary>
        /// Returns the employee's history joined to the full WorkState definition, oldest date
        /// first, so each row carries the change date plus all state columns. An employee with no
        /// history yields an empty table.
        /// </summary>
        public static DataTable GetEmpWorkStates(Guid empGUID)
        {
            DataSet ds = new DataSet();
            SqlCommand selectCMD = new SqlCommand(
                "select ews.WorkStateGUID, ews.Date, ws.* from EmpWorkState AS ews INNER JOIN WorkState as ws ON ws.GUID = ews.WorkStateGUID " +
                "WHERE EmpGUID = @EMPGUID ORDER BY ews.Date",
                (SqlConnection)GetConnection());
            selectCMD.CommandType = CommandType.Text;
            selectCMD.Parameters.Add(new SqlParameter("@EmpGUID", empGUID));
            SqlDataAdapter adaptor = new SqlDataAdapter();
            adaptor.SelectCommand = selectCMD;
            adaptor.Fill(ds);

            if (ds.Tables.Count <= 0)
                return null;
            else
                return ds.Tables[0];
        }

        /// <summary>
        /// Replaces the whole InOutState table: all old rows are deleted first, then each input row
        /// is inserted, all on the caller's transaction. An empty input table leaves InOutState
        /// empty, and a null one leaves it untouched. Rows in the Deleted state would throw when
        /// read, so the input should hold live rows only.
        /// </summary>
        public static void SaveInOutStates(DataTable InOutState, DbTransaction trans)
        {
            try
            {
                if (InOutState != null)
                {
                    //Delete the old rows 
                    SqlCommand cmd = new SqlCommand("Delete InOutState", (SqlConnection)GetConnection(), (SqlTransaction)trans);
                    cmd.CommandType = CommandType.Text;
                    cmd.ExecuteNonQuery();
                    // The positional INSERT ... SELECT relies on InOutState's column order
                    // matching these six values. The same command is reused for every row, so its
                    // parameters are cleared each time.
                    cmd.CommandText = "Insert into InOutState select @GUID, @ID, @StateID, @Code, @Name, @LatinName";
                    foreach (DataRow row in InOutState.Rows)
                    {
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new SqlParameter("@GUID", row["Guid"]));
                        cmd.Parameters.Add(new SqlParameter("@ID", row["ID"]));
                        cmd.Parameters.Add(new SqlParameter("@StateID", row["StateID"]));
                        cmd.Parameters.Add(new SqlParameter("@Code", row["Code"]));
                        cmd.Parameters.Add(new SqlParameter("@Name", row["Name"]));
                        cmd.Parameters.Add(new SqlParameter("@LatinName", row["LatinName"]));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (SqlException sep)
            {
                throw sep;
            }
        }

      

        /// <summary>
        /// Picks the first state with ProcessAttendance = 0, ordered by code length and then by
        /// code, so numeric codes sort by value: codes 10, 2 and 3 come out as 2, 3, 10. Returns
        /// null when no such state exists.
        /// </summary>
        public static DataRow GetDefaultStopWorkState()
        {

            DataTable table = new DataTable();
            SqlCommand cmd = new SqlCommand("select top 1 * from workstate where ProcessAttendance = 0 order by len(Code), code", (SqlConnection)GetConnection());
            cmd.CommandType = CommandType.Text;
            SqlDataAdapter adaptor = new SqlDataAdapter();
            adaptor.SelectCommand = cmd;
            adaptor.Fill(table);
            if (table.Rows.Count <= 0)
                return null;
            else
                return table.Rows[0];
        }

        /// <summary>
        /// Uses the same ordering as GetDefaultStopWorkState, but among states with
        /// ProcessAttendance = 1.
        /// </summary>
        public static DataRow GetDefaultHirringState()
        {

            DataTable table = new DataTable();
            SqlCommand cmd = new SqlCommand("select top 1 * from workstate where ProcessAttendance = 1 order by len(Code), code", (SqlConnection)GetConnection());
            cmd.CommandType = CommandType.Text;
            SqlDataAdapter adaptor = new SqlDataAdapter();
            adaptor.SelectCommand = cmd;
            adaptor.Fill(table);
            if (table.Rows.Count <= 0)
                return null;
            else
                return table.Rows[0];
        }

        /// <summary>
        /// Appends a new history row with a fresh GUID and does not edit earlier rows; the trailing
        /// 0 and empty string fill the last two columns by position. It runs outside any
        /// transaction and either returns true or throws, never returning false.
        /// </summary>
        public static bool ChangeEmpWorkState(Guid empGUID, Guid newState, DateTime date)
        {
            SqlCommand cmd = new SqlCommand("", (SqlConnection)GetConnection());
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "Insert into EmpWorkState select @GUID, @EmpGUID, @WorkStateGUID, @Date, 0, ''";
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@GUID", Guid.NewGuid()));
            cmd.Parameters.Add(new SqlParameter("@EmpGUID", empGUID));
            cmd.Parameters.Add(new SqlParameter("@WorkStateGUID", newState));
            cmd.Parameters.Add(new SqlParameter("@Date", date));
            cmd.ExecuteNonQuery();
            return true;
        }

        public static DataTable GetOnEmps(DateTime StartDate, DateTime EndDate, int CountOnly = 0)
        {
            DataTable result = new DataTable(DbConst.Tables.Employee);
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = new SqlCommand("prc_GetOnEmps", (SqlConnection)GetConnection());
                adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                
                adapter.SelectCommand.Parameters.Add("@UserFlag", SqlDbType.BigInt).Value = GetCurrentUserInfo().m_Flag;
                adapter.SelectCommand.Parameters.Add("@IsAdmin", SqlDbType.Bit).Value = GetCurrentUserInfo().m_AllRec;

                adapter.SelectCommand.Parameters.Add(new SqlParameter("@StartDate", StartDate));
                adapter.SelectCommand.Parameters.Add(new SqlParameter("@EndDate", EndDate));
                adapter.SelectCommand.Parameters.Add(new SqlParameter("@CountOnly", CountOnly));
                
                adapter.Fill(result);
            }
            return result;
        }

        /// <summary>
        /// Calls the same procedure as GetOnEmps with fixed flag values, the current time as both
        /// bounds and CountOnly = 1, then reads EmpCount from the first row. An empty result makes
        /// Rows[0] throw, and a non-int EmpCount makes the cast throw. Other database types return
        /// 0.
        /// </summary>
        public static int GetOnEmpsCount()
        {
            int OnEmpsCount = 0;
            DataTable empTable = new DataTable(DbConst.Tables.Employee);
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = new SqlCommand("prc_GetOnEmps", (SqlConnection)GetConnection());
                adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                                
                adapter.SelectCommand.Parameters.Add("@UserFlag", SqlDbType.BigInt).Value = 65535;
                adapter.SelectCommand.Parameters.Add("@IsAdmin", SqlDbType.Bit).Value = true;

                adapter.SelectCommand.Parameters.Add(new SqlParameter("@StartDate", DateTime.Now));
                adapter.SelectCommand.Parameters.Add(new SqlParameter("@EndDate", DateTime.Now));
                adapter.SelectCommand.Parameters.Add(new SqlParameter("@CountOnly", 1));
                
                adapter.Fill(empTable);
                OnEmpsCount = (int)(empTable.Rows[0]["EmpCount"]);
            }
            return OnEmpsCount;
        }


        #endregion
    }
    #endregion
}
