/*
 * Lists the databases available on a server. GetDatabasesList opens a connection built from the
 * supplied connection details and runs the shared databases query through a data adapter. It
 * returns the first result table, and the connection is closed and disposed whether the query
 * succeeds or fails.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace DataAccess
{
    public class OpenData : BaseClass
    {
        /// <summary>
        /// constructor
        /// </summary>
        public OpenData()
        {
        }

        /// <summary>
        /// This method is used to get the available databases through server conection 
        /// </summary>
        /// <param name="connectionInfo">connectionInfo holds information about the server connection</param>
        /// <returns></returns>
        public DataTable GetDatabasesList(ConnectionInfo connectionInfo)
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = connectionInfo.GetConnectionString();
          
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataSet ds = new DataSet();

            try
            {
                conn.Open();
                adapter.SelectCommand = new SqlCommand(DbConst.SqlStrings.Databases, conn);
                adapter.SelectCommand.CommandType = CommandType.Text;
                adapter.Fill(ds);
                // Tables[0] is the first result set of the query. If the query returned no result
                // set, indexing throws; the exception propagates after the finally block has
                // closed the connection.
                DataTable dt = ds.Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        string DatabaseName = (String)dr["Name"];
                    }
                }
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }

            finally
            {
                // Runs on both the success and the failure path, so the connection opened above
                // never outlives the call, including after the returned table is handed back.
                conn.Close();
                conn.Dispose();
            }
        }
    }

}
