/*
 * Reads and writes job records, which form a parent-child tree through ParentGUID, against SQL
 * Server or Oracle depending on the BaseClass member m_DataType, plus several lookups that always
 * go to SQL Server. Rows coming from Oracle are copied into the DataTable shape built by
 * GetTableSchema, turning the RAW byte arrays back into Guid values, while SQL Server results are
 * filled straight in by a data adapter. Saving takes the first row of a DataSet's Jobs table and
 * passes its fields to an update-or-insert stored procedure inside a transaction. Single-record
 * reads and deletes are handed to DbTools, and GetJobsList builds a typed collection of name and
 * id pairs. Methods that query directly take their connection from BaseClass.GetConnection and
 * never open or close it here.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace DataAccess
{
	public class JobsData: BaseClass
	{
		/// <summary>
		/// Short aliases for the DbConst.Fields column names used by job records.
		/// </summary>
		public class FieldNames
		{
			public static string GUID = DbConst.Fields.FldGUID;
			public static string Number = DbConst.Fields.FldNumber;
			public static string ParentGUID = DbConst.Fields.FldParentGUID;
			public static string Name			= DbConst.Fields.FldName;
			public static string LatinName	= DbConst.Fields.FldLatinName;
			public static string Code			= DbConst.Fields.FldCode;
		}


        /// <summary>
        /// Builds an empty Jobs table with eight columns; CodeName and LenCode are set only by the
        /// Oracle branch of GetJobssList, so rows built by GetTable leave them DBNull.
        /// </summary>
        public static DataTable GetTableSchema()
        {
            DataTable tbl = new DataTable(DbConst.Tables.Jobs);
            DataColumn column;
            // System.Type.GetType with these full names returns the framework types, giving typed
            // Guid, Int32 and String columns.
            column = new DataColumn("GUID", System.Type.GetType("System.Guid"));
            tbl.Columns.Add(column);
            column = new DataColumn("ParentGUID", System.Type.GetType("System.Guid"));
            tbl.Columns.Add(column);
            column = new DataColumn("Number", System.Type.GetType("System.Int32"));
            tbl.Columns.Add(column);

            column = new DataColumn("Name", System.Type.GetType("System.String"));
            tbl.Columns.Add(column);
            column = new DataColumn("LatinName", System.Type.GetType("System.String"));
            tbl.Columns.Add(column);
            column = new DataColumn("Code", System.Type.GetType("System.String"));
            tbl.Columns.Add(column);

            column = new DataColumn("CodeName", System.Type.GetType("System.String"));
            tbl.Columns.Add(column);
            column = new DataColumn("LenCode", System.Type.GetType("System.Int32"));
            tbl.Columns.Add(column);
            return tbl;
        }

        /// <summary>
        /// Copies every row of an already executed Oracle reader into the GetTableSchema shape; the
        /// reader is read to the end but not closed here, so the caller still owns it.
        /// </summary>
        public static DataTable GetTable(OracleDataReader odr)
        {
            DataTable tbl = GetTableSchema();
            DataRow row;

            while (odr.Read())
            {

                row = tbl.NewRow();
                // Oracle returns the ids as RAW byte arrays; new Guid(byte[]) needs exactly 16
                // bytes and reverses Guid.ToByteArray, which UpdateInsertCard uses when writing,
                // so an id saved there reads back unchanged. A DBNull value fails the byte[] cast.
                row["GUID"] = new Guid((byte[])odr["GUID"]);
                row["ParentGUID"] = new Guid((byte[])odr["ParentGUID"]);

                // The reader's column is called Num while the table column is Number.
                row["Number"] = odr["Num"];

                row["Name"] = odr["Name"];
                row["LatinName"] = odr["LatinName"];
                row["Code"] = odr["Code"];

                tbl.Rows.Add(row);
            }
            return tbl;
        }

        /// <summary>
        /// Returns the job list for tree display for the current user: SQL Server fills the DataSet
        /// straight from the stored procedure, while Oracle reads a cursor row by row into the
        /// GetTableSchema shape. Either way the result table is named DbConst.Tables.Jobs.
        /// </summary>
        public DataSet GetJobssList()
        {
            DataSet queryData = new DataSet();

            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlConnection sqlConn = (SqlConnection)BaseClass.GetConnection();
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = new SqlCommand(DbConst.StoredProcedure.prcJobs_GetListForTree, sqlConn);
                adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                adapter.SelectCommand.Parameters.Add("@UserFlag", SqlDbType.BigInt).Value = BaseClass.GetCurrentUserInfo().m_Flag;
                adapter.SelectCommand.Parameters.Add("@IsAdmin", SqlDbType.Bit).Value = BaseClass.GetCurrentUserInfo().m_AllRec;
                adapter.Fill(queryData, DbConst.Tables.Jobs);

                return queryData;
            }
            else
            {
                OracleConnection oracleCnn = (OracleConnection)BaseClass.GetConnection();
                OracleCommand oracleCommand = new OracleCommand(DbConst.StoredProcedure.prcJobs_GetListForTree, oracleCnn);
                oracleCommand.CommandType = CommandType.StoredProcedure;
                // On Oracle the procedure hands its rows back through this output cursor parameter
                // named Result, and ExecuteReader reads that cursor.
                oracleCommand.Parameters.Add("Result", OracleType.Cursor).Direction = ParameterDirection.Output;
                OracleDataReader odr = oracleCommand.ExecuteReader();
                DataTable tbl = GetTableSchema();
                DataRow row;

                // The finally block closes the reader and disposes the command even if a cast
                // throws midway; rows added before such a failure are lost because the exception
                // leaves the method before tbl is returned.
                try
                {
                    while (odr.Read())
                    {
                        row = tbl.NewRow();
                        row["GUID"] = new Guid((byte[])odr["GUID"]);
                        row["ParentGUID"] = new Guid((byte[])odr["ParentGUID"]);

                        row["Number"] = odr["Num"];

                        row["Name"] = odr["Name"];
                        row["LatinName"] = odr["LatinName"];
                        row["Code"] = odr["Code"];
                        // Only this path fills CodeName and LenCode; GetTable copies the same rows
                        // without them.
                        row["CodeName"] = odr["CodeName"];

                        row["LenCode"] = odr["LenCode"];
                        tbl.Rows.Add(row);
                    }
                }
                finally
                {
                    odr.Close();
                    oracleCommand.Dispose();
                }
                // The table is added only after the reader is closed, so a DataSet comes back only
                // when every row was read.
                queryData.Tables.Add(tbl);
                return queryData;
            }
        }

        /// <summary>
        /// Saves the first row of the DataSet's Jobs table through the update-or-insert procedure
        /// in its own transaction, returning that row's GUID on commit and Guid.Empty after a
        /// rollback. Errors raised before the try, such as an empty table or a missing column,
        /// reach the caller instead.
        /// </summary>
        public static Guid UpdateInsertCard(DataSet ds)
        {
            Guid g;
            DataRow theRow;
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                theRow = ds.Tables[DbConst.Tables.Jobs].Rows[0];

                SqlConnection sqlConn = (SqlConnection)BaseClass.GetConnection();
                SqlCommand queryCommand = new SqlCommand(DbConst.StoredProcedure.prcJobs_UpdateInsert, sqlConn);
                queryCommand.CommandType = CommandType.StoredProcedure;
                queryCommand.Parameters.Add(DbConst.Param.GUID, SqlDbType.UniqueIdentifier).Value = theRow[DbConst.Fields.FldGUID];
                queryCommand.Parameters.Add(DbConst.Param.ParentGUID, SqlDbType.UniqueIdentifier).Value = theRow[DbConst.Fields.FldParentGUID];
                queryCommand.Parameters.Add(DbConst.Param.Number, SqlDbType.Int).Value = theRow[DbConst.Fields.FldNumber];

                queryCommand.Parameters.Add(DbConst.Param.Name, SqlDbType.VarChar).Value = theRow[DbConst.Fields.FldName];
                queryCommand.Parameters.Add(DbConst.Param.LatinName, SqlDbType.VarChar).Value = theRow[DbConst.Fields.FldLatinName];
                queryCommand.Parameters.Add(DbConst.Param.Code, SqlDbType.VarChar).Value = theRow[DbConst.Fields.FldCode];

                // The transaction is named with DbConst.Trans.UpdateInsertJobs so the rollback
                // below can name it too; the command must be enlisted because SqlClient refuses to
                // run a command on a connection with a pending local transaction unless it is
                // assigned.
                SqlTransaction transaction = sqlConn.BeginTransaction(IsolationLevel.ReadCommitted, DbConst.Trans.UpdateInsertJobs);
                queryCommand.Transaction = transaction;
                try
                {
                    queryCommand.ExecuteNonQuery();
                    transaction.Commit();
                    g = (Guid)theRow[DbConst.Fields.FldGUID];
                }
                catch (Exception ex)
                {
                    // Any failure, from the procedure or from Commit, is rolled back and reported
                    // only as Guid.Empty; the message is held in str but not passed on.
                    string str = ex.Message;
                    transaction.Rollback(DbConst.Trans.UpdateInsertJobs);
                    g = Guid.Empty;
                }
                return g;
            }
            else
            {
                theRow = ds.Tables[DbConst.Tables.Jobs].Rows[0];
                OracleConnection oracleCnn = (OracleConnection)BaseClass.GetConnection();
                OracleCommand oracleCommand = new OracleCommand(DbConst.StoredProcedure.prcJobs_UpdateInsert, oracleCnn);
                oracleCommand.CommandType = CommandType.StoredProcedure;

                // Oracle stores ids as RAW, so each Guid is sent in its 16-byte ToByteArray form;
                // the cast needs the row to hold a Guid, and DBNull throws before the transaction
                // starts.
                oracleCommand.Parameters.Add("GUIDParam", OracleType.Raw).Value = ((Guid)theRow[DbConst.Fields.FldGUID]).ToByteArray();
                oracleCommand.Parameters.Add("ParentGUIDParam", OracleType.Raw).Value = ((Guid)theRow[DbConst.Fields.FldParentGUID]).ToByteArray();
                oracleCommand.Parameters.Add("NumParam", OracleType.Number).Value = theRow[DbConst.Fields.FldNumber];

                oracleCommand.Parameters.Add("NameParam", OracleType.VarChar).Value = theRow[DbConst.Fields.FldName];
                oracleCommand.Parameters.Add("LatinNameParam", OracleType.VarChar).Value = theRow[DbConst.Fields.FldLatinName];
                oracleCommand.Parameters.Add("CodeParam", OracleType.VarChar).Value = theRow[DbConst.Fields.FldCode];

                // The Oracle transaction has no name, so Rollback below takes none.
                OracleTransaction transaction = oracleCnn.BeginTransaction();
                oracleCommand.Transaction = transaction;
                try
                {
                    oracleCommand.ExecuteNonQuery();
                    transaction.Commit();
                    g = (Guid)theRow[DbConst.Fields.FldGUID];
                }
                catch (Exception ex)
                {
                    string str = ex.Message;
                    transaction.Rollback();
                    g = Guid.Empty;
                }
                return g;
            }
        }


        /// <summary>
        /// Loads one job by id through the shared DbTools record reader.
        /// </summary>
        public static DataSet GetCard(Guid g)
        {
            return DbTools.GetRec(DbConst.Tables.Jobs, g);
        }

        /// <summary>
        /// Deletes one job through DbTools; it returns true on success, and any exception from the
        /// delete reaches the caller rather than producing false.
        /// </summary>
        public static bool DeleteCard(Guid g)
        {
            try
            {
                DbTools.DeleteRec(DbConst.Tables.Jobs, g);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Name and id pair that GetJobsList fills; it does not override Equals, so RemoveNode
        /// matches by reference.
        /// </summary>
        public class JobsNode
        {
            public String Name = "";
            public Guid  guid= Guid.Empty;
	
	
        }

        /// <summary>
        /// Typed wrapper over CollectionBase that keeps JobsNode objects in its inner List.
        /// </summary>
        public class JobsNodeCollection : CollectionBase
        {
            public void AddNode(JobsNode m_Node)
            {
                List.Add(m_Node);
            }

            public void RemoveNode(JobsNode m_Node)
            {
                List.Remove(m_Node);
            }


            public JobsNode this[int nodeIndex]
            {
                get
                {
                    return (JobsNode)(List[nodeIndex]);
                }
                set
                {
                    List[nodeIndex] = value;
                }
            }

        }

		/// <summary>
		/// Returns every job as a JobsNode ordered by the number column, always from SQL Server
		/// whatever m_DataType holds; no rows give an empty collection.
		/// </summary>
		public static JobsNodeCollection GetJobsList()
		{
			JobsNodeCollection rs= new JobsNodeCollection();

			// Prepare SQL string for database select operation
			SqlCommand spCommand = new SqlCommand("", (SqlConnection)BaseClass.GetConnection());
			spCommand.CommandType = CommandType.Text;
            spCommand.CommandText = " SELECT Guid,Name FROM Jobs " +
                " ORDER BY number ";
			SqlDataReader sdr = null;
			try
			{
				// Create SQL data reader object
				sdr = spCommand.ExecuteReader();

				// Populate collection
				while (sdr.Read() )
				{
					JobsNode jn = new JobsNode();
                    // Ordinals follow the SELECT list, 0 for Guid and 1 for Name; GetString throws
                    // on a NULL name.
                    jn.guid = sdr.GetGuid(0);
					jn.Name = sdr.GetString(1);
					rs.AddNode(jn);
				}
			}
			catch(SqlException se)
			{
				throw se;
			}
			finally
			{
				// Cleanup in any case
				if (sdr != null) sdr.Close();
				// The command is disposed here, but the connection from GetConnection is left as
				// it was.
				spCommand.Dispose();
			}
			return rs;
		}

        /// <summary>
        /// Returns the Name of the job with id g, or an empty string when no job matches; only the
        /// first row is read.
        /// </summary>
        public static String DepName(Guid g)
        {
            String s = "";
            // Prepare SQL string for database select operation
            SqlCommand spCommand = new SqlCommand("", (SqlConnection)BaseClass.GetConnection());
            spCommand.CommandType = CommandType.Text;
            spCommand.CommandText = " SELECT Name "
                            + " FROM Jobs " 
                            + " WHERE GUID = @GUID";
            spCommand.Parameters.Add("@GUID", SqlDbType.UniqueIdentifier).Value = g;
            SqlDataReader sdr = null;
            try
            {
                // Create SQL data reader object
                sdr = spCommand.ExecuteReader();

                
                if (sdr.Read())
                {
                    s = sdr.GetString(0);
                    
                }
            }
            catch (SqlException se)
            {
                throw se;
            }
            finally
            {
                // Cleanup in any case
                if (sdr != null) sdr.Close();
                spCommand.Dispose();
            }
            return s;
       }

        /// <summary>
        /// Returns the employee's JobsGuid, or Guid.Empty when no employee matches.
        /// </summary>
        public static Guid DepGuid(Guid gEmp)
        {
         // Prepare SQL string for database select operation
            SqlCommand spCommand = new SqlCommand("", (SqlConnection)BaseClass.GetConnection());
            spCommand.CommandType = CommandType.Text;
            spCommand.CommandText = " SELECT JobsGuid "
                            + " FROM Employee " 
                            + " WHERE GUID = @GUID";
            spCommand.Parameters.Add("@GUID", SqlDbType.UniqueIdentifier).Value = gEmp;
            SqlDataReader sdr = null;
            try
            {
                // Create SQL data reader object
                sdr = spCommand.ExecuteReader();

                
                // The parameter gEmp is overwritten with the result, so after the query it no
                // longer holds the employee id passed in.
                if (sdr.Read())
                {
                    gEmp = sdr.GetGuid(0);
                    
                }
                else
                    gEmp = Guid.Empty;
            }
            catch (SqlException se)
            {
                throw se;
            }
            finally
            {
                // Cleanup in any case
                if (sdr != null) sdr.Close();
                spCommand.Dispose();
            }
            return gEmp;
       }

        /// <summary>
        /// Finds a job by name and returns its parent's name by joining Jobs to itself on
        /// ParentGUID; with several jobs of that name only the first row read counts, and no match,
        /// or a ParentGUID that matches no row, gives an empty string.
        /// </summary>
        public static String fDepname(String jobName)
        {
            String s = "";
            // Prepare SQL string for database select operation
            SqlCommand spCommand = new SqlCommand("", (SqlConnection)BaseClass.GetConnection());
            spCommand.CommandType = CommandType.Text;
            spCommand.CommandText = " SELECT p.Name " 
                            + " FROM Jobs s,Jobs p WHERE s.ParentGUID =p.GUID and s.name=@Name";
            // A null name is sent as an empty string, so the parameter always has a value.
            spCommand.Parameters.Add(new SqlParameter("@Name", jobName ?? ""));
            SqlDataReader sdr = null;
            try
            {
                // Create SQL data reader object
                sdr = spCommand.ExecuteReader();

                
                if (sdr.Read())
                {
                    s = sdr.GetString(0);
                    
                }
            }
            catch (SqlException se)
            {
                throw se;
            }
            finally
            {
                // Cleanup in any case
                if (sdr != null) sdr.Close();
                spCommand.Dispose();
            }
            return s;
       }

        /// <summary>
        /// Same stored procedure and parameters as the SQL Server branch of GetJobssList, but
        /// static and filling a table named DbConst.Tables.DepartmentHeerarchy, so callers must
        /// look the table up by that name.
        /// </summary>
        public static DataSet GetJobsListForTree()
        {
            DataSet queryData = new DataSet();
            SqlConnection sqlConn = (SqlConnection)BaseClass.GetConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand(DbConst.StoredProcedure.prcJobs_GetListForTree, sqlConn);
            adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
            adapter.SelectCommand.Parameters.Add("@UserFlag", SqlDbType.BigInt).Value = BaseClass.GetCurrentUserInfo().m_Flag;
            adapter.SelectCommand.Parameters.Add("@IsAdmin", SqlDbType.Bit).Value = BaseClass.GetCurrentUserInfo().m_AllRec;
            adapter.Fill(queryData, DbConst.Tables.DepartmentHeerarchy);

            return queryData;
        }
	}
}
