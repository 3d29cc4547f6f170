/*
 * Runs the employee stored procedure with name, code, card number and department filters read from
 * one row, and returns the table filled from its result.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DataAccess
{
    public class EmployeeFilter : BaseClass
    {
        public EmployeeFilter()
        { }

        public static DataTable GetTable(DataRow r, string TableName)
        {
            SqlCommand cmd = new SqlCommand(DbConst.StoredProcedure.prcEmployee_GetEmployee, (SqlConnection)GetConnection());
            cmd.CommandType = CommandType.StoredProcedure;
            // The row must contain Name, Code, CardNum and DepartmentGuid columns, or the indexer
            // throws.
            cmd.Parameters.Add(DbConst.Param.Name, SqlDbType.VarChar).Value = r["Name"];
            cmd.Parameters.Add(DbConst.Param.Code, SqlDbType.VarChar).Value = r["Code"];
            cmd.Parameters.Add(DbConst.Param.CardNum, SqlDbType.VarChar).Value = r["CardNum"];
            cmd.Parameters.Add(DbConst.Param.DepartmentGUID, SqlDbType.UniqueIdentifier).Value = r["DepartmentGuid"];
             
           SqlDataAdapter apt = new SqlDataAdapter();
            apt.SelectCommand = cmd;

            DataSet ds = new DataSet();
            // Fill opens a closed connection itself and closes it again afterwards.
            apt.Fill(ds, TableName);
            // The new DataSet holds only what Fill added, so Tables[0] is the first result set,
            // named TableName.
            return ds.Tables[0];
        }
    }
}
