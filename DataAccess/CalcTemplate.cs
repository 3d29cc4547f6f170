/*
 * Builds an in-memory table of numbered, named records with codes and fills it from an Oracle
 * reader. GetTable first takes the empty five-column layout from GetTableSchema and then copies
 * each reader row into it. Both methods must therefore agree on the column names.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace DataAccess
{
    public class CalcTemplate : BaseClass
    {
        public CalcTemplate()
        {
        }

        public static DataTable GetTableSchema()
        {
            DataTable dt = new DataTable(DbConst.Tables.TimeState);

            DataColumn fld;
            fld = new DataColumn("GUID", System.Type.GetType("System.Guid"));
            dt.Columns.Add(fld);

            fld = new DataColumn("Number", System.Type.GetType("System.Int32")); 
            dt.Columns.Add(fld);

            fld = new DataColumn("Name", System.Type.GetType("System.String"));
            dt.Columns.Add(fld);

            fld= new DataColumn("LatinName", System.Type.GetType("System.String"));
            dt.Columns.Add(fld);
			
			fld = new DataColumn("Code", System.Type.GetType("System.String"));			
			dt.Columns.Add(fld);            

            return dt;
        }

        public static DataTable GetTable(OracleDataReader odr)
        {
            DataTable dt = GetTableSchema();

            while(odr.Read())
            {
                DataRow dr = dt.NewRow();
                
                // The reader's GUID is cast to a byte array and passed to the Guid constructor, so
                // it must be a non-null 16-byte raw value; a DBNull or a value of any other length
                // throws here.
                dr["GUID"] = new Guid((byte[]) odr["GUID"]);                
                // The reader column is Num, but it is stored under the table's Number column.
                dr["Number"] = odr["Num"];    
                dr["Name"] = odr["Name"];
                dr["LatinName"] = odr["LatinName"];
				dr["Code"] = odr["Code"];

                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
