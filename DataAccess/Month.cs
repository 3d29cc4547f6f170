/*
 * Reads month rows from the database over the connection supplied by BaseClass, and can also mark
 * a month as locked. Some methods branch on m_DataType: GetYearMotnhNum runs Oracle queries
 * outside SQL Server, and the table-returning methods return null there. The rest always build
 * SqlCommand objects and cast the shared connection to SqlConnection. Both the display-name
 * methods pick the Latin name unless the right-to-left or Arabic flag is set or that name is
 * empty.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Data.OleDb;
namespace DataAccess
{
    public class MonthNode
    {
        public string Name;
        public Boolean Arabic;
        public Guid GUID;
        public int yearnum;
        public int monthnum;
        public string LatinName = "";
        /// <summary>
        /// Falls back to Name when LatinName is empty, so a node with Arabic false and LatinName ""
        /// still shows Name.
        /// </summary>
        public override string ToString()
        {
            if (Arabic || LatinName == "")
                return Name;
            else
                return LatinName;
        }
    }
    public class Month : BaseClass
    {
        /// <summary>
        /// When g is Guid.Empty no query runs, and both outputs stay at default(DateTime), which is
        /// DateTime.MinValue. Otherwise the same command and parameter are run twice, with only the
        /// text changed between the two runs. Each scalar goes through ToString and then
        /// DateTime.Parse. If no row matches, ExecuteScalar returns null and the ToString call
        /// throws.
        /// </summary>
        public static void GetYearMotnhNum(Guid g, out DateTime StartD, out DateTime EndD)
        {
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlCommand com = new SqlCommand("", (SqlConnection)GetConnection());
                com.CommandType = CommandType.Text;
                com.CommandText = "Select StartDate From month Where GUID=@GUID";
                com.Parameters.Add(new SqlParameter("@GUID", g.ToString()));
                StartD = new DateTime();
                EndD = new DateTime();
                if (g != System.Guid.Empty)
                {
                    StartD = DateTime.Parse(com.ExecuteScalar().ToString());
                    com.CommandText = "Select EndDate From month Where GUID=@GUID";
                    EndD = DateTime.Parse(com.ExecuteScalar().ToString());

                }

            }
            else
            {
                OracleCommand com = new OracleCommand("", (OracleConnection)GetConnection());
                com.CommandType = CommandType.Text;
                com.CommandText = "Select StartDate From month Where GUID=:GUID";
                com.Parameters.Add(new OracleParameter("GUID", GetOracleString(g)));
                StartD = new DateTime();
                EndD = new DateTime();
                if (g != System.Guid.Empty)
                {
                    StartD = DateTime.Parse(com.ExecuteScalar().ToString());
                    com.CommandText = "Select EndDate From month Where GUID=:GUID";
                    EndD = DateTime.Parse(com.ExecuteScalar().ToString());

                }

            }
        }

        /// <summary>
        /// Every row the reader returns overwrites s, so the last one read wins. If no row is found
        /// the result is "". The finally block disposes the command and closes the reader, whether
        /// the read succeeds or throws.
        /// </summary>
        public static string get_monthname(Guid monthGUID)
        {
            string s = "";
            SqlCommand cmd = new SqlCommand("select Name, LatinName from Month where GUID = @GUID", (SqlConnection)GetConnection());
            cmd.Parameters.Add(new SqlParameter("@GUID", monthGUID.ToString()));
            SqlDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    if (m_RToL == true || dr.GetString(1) == "")
                        s = dr.GetString(0);
                    else
                        s = dr.GetString(1);
                }
                return (s);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            finally
            {
                cmd.Dispose();
                if (dr != null) dr.Close();
            }
        }
        /// <summary>
        /// Returns the GUID text of the first matching row. Any exception gives "", and that
        /// includes no match: ExecuteScalar then returns null, so ToString throws and the exception
        /// is caught. A null name is sent as DBNull.
        /// </summary>
        public static string get_monthGUID(string name)
        {

            SqlCommand com = new SqlCommand("", (SqlConnection)GetConnection());
            com.CommandType = CommandType.Text;
            com.CommandText = "Select GUID From month Where Name=@Name";
            com.Parameters.Add(new SqlParameter("@Name", (object)name ?? DBNull.Value));
            string ss;
            try
            {
                ss = com.ExecuteScalar().ToString();

            }
            catch (Exception ex)
            {
                ss = "";
            }
            return ss;
        }
        /// <summary>
        /// Returns the Locked column as text. A missing row or any error gives "".
        /// </summary>
        public static string get_monthLocked(Guid monthGUID)
        {

            SqlCommand com = new SqlCommand("", (SqlConnection)GetConnection());
            com.CommandType = CommandType.Text;
            com.CommandText = "Select Locked From month Where GUID=@GUID";
            com.Parameters.Add(new SqlParameter("@GUID", monthGUID.ToString()));
            string ss;
            try
            {
                ss = com.ExecuteScalar().ToString();

            }
            catch (Exception ex)
            {
                ss = "";
            }
            return ss;
        }
        /// <summary>
        /// Returns true whenever the update does not throw. The number of affected rows is not
        /// checked, so an unknown GUID also returns true.
        /// </summary>
        public static bool set_monthLocked(Guid monthGUID)
        {

            SqlCommand com = new SqlCommand("", (SqlConnection)GetConnection());
            com.CommandType = CommandType.Text;
            com.CommandText = "Update month set Locked = 1 Where GUID=@GUID";
            com.Parameters.Add(new SqlParameter("@GUID", monthGUID.ToString()));
            try
            {
                com.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }
        /// <summary>
        /// GROUP BY yields each distinct Year once, in ascending order.
        /// </summary>
        public static DataTable GetYearsList()
        {
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlDataAdapter adp = new SqlDataAdapter("Select Year From month Group By Year ORDER By Year", (SqlConnection)GetConnection());
                DataTable dt = new DataTable();
                adp.Fill(dt);

                return dt;

            }
            return null;
        }
        /// <summary>
        /// Under SQL's standard null logic, "= NULL" matches no row. The table is therefore filled
        /// with the month table's columns but no rows.
        /// </summary>
        public static DataTable GetMonthColumns()
        {
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlDataAdapter adp = new SqlDataAdapter("Select * From month where GUID = NULL ", (SqlConnection)GetConnection());
                DataTable dt = new DataTable();
                adp.Fill(dt);

                return dt;

            }
            return null;
        }
        /// <summary>
        /// Matches a month of the given Year whose start or end date falls in calendar month 12. A
        /// period that runs from November 20 to December 19, or from December 20 to January 19, is
        /// included either way.
        /// </summary>
        public static DataTable Getlastmonthoftheyear(Int32 Year)
        {
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlDataAdapter adp = new SqlDataAdapter("Select * From month where Year=@Year and( MONTH(StartDate) = 12 or MONTH(EndDate) = 12 )ORDER By Number", (SqlConnection)GetConnection());
                adp.SelectCommand.Parameters.Add(new SqlParameter("@Year", (object)Year));
                DataTable dt = new DataTable();
                adp.Fill(dt);

                return dt;

            }
            return null;
        }
        public static DataTable GetMonthofYear(Int32 Year)
        {
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlDataAdapter adp = new SqlDataAdapter("Select * From month where Year=@Year ORDER By Number", (SqlConnection)GetConnection());
                adp.SelectCommand.Parameters.Add(new SqlParameter("@Year", (object)Year));
                DataTable dt = new DataTable();
                adp.Fill(dt);

                return dt;

            }
            return null;
        }
        /// <summary>
        /// BETWEEN includes both ends, so a date equal to one month's EndDate and the next month's
        /// StartDate matches both. In that case the lowest Number wins. The result is null when
        /// nothing matches.
        /// </summary>
        public static DataRow GetMonthofDay(DateTime date)
        {
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlDataAdapter adp = new SqlDataAdapter("select top 1 * from month where @Date between StartDate and EndDate ORDER By Number", (SqlConnection)GetConnection());
                adp.SelectCommand.Parameters.Add(new SqlParameter("@Date", date));
                DataTable dt = new DataTable();
                adp.Fill(dt);

                if (dt.Rows.Count > 0)
                    return dt.Rows[0];
                else
                    return null;

            }
            return null;
        }
    }
}
