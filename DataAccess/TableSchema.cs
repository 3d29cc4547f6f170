/*
 * Loads the column layout of the billing, entry, bond and note-payable tables into a shared static
 * DataSet without reading any rows. FillAllTablesSchema runs one batch of TOP 0 selects, fills
 * m_AllTables and renames its tables by position. It must run before any code reads m_AllTables.
 */
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace DataAccess
{
	public class TableSchema: BaseClass
	{
        /// <summary>
        /// Null until the first call to FillAllTablesSchema; each call replaces it.
        /// </summary>
        public static DataSet m_AllTables;
		
        public static bool FillAllTablesSchema()
		{

            string SQLText;

            SqlConnection cn = (SqlConnection)GetConnection();

            SqlDataAdapter da = new SqlDataAdapter();

            // TOP 0 returns no rows but still carries each table's columns, so Fill builds the
            // schemas without loading data.
            SQLText = @"
select top 0 * from Bill
select top 0 * from BillItem
select top 0 * from BillDetail
select top 0 * from SerialNum
select top 0 * from BillItemPicture
select top 0 * from BillPayTerms
select top 0 * from BillRelation
select top 0 * from BillCash

select top 0 * from Entry
select top 0 * from EntryDetail
select top 0 * from BillPay

select top 0 * from Bond

select top 0 * from NotePayableHead
select top 0 * from NotePayable
";




            da.SelectCommand = new SqlCommand(SQLText, cn);
            
            da.SelectCommand.CommandType = CommandType.Text;
            // A timeout of 0 lets the batch run with no time limit.
            da.SelectCommand.CommandTimeout = 0;

            try
            {
                // The set is replaced before Fill runs, so a failed Fill leaves an empty DataSet
                // in m_AllTables rather than the earlier one.
                m_AllTables = new DataSet();

                da.Fill(m_AllTables);
                
                // Fill names the result sets Table, Table1 and so on. These fourteen renames
                // follow the SELECT order, so adding or moving a SELECT means changing the indexes
                // here too.
                m_AllTables.Tables[0].TableName = "Bill";
                m_AllTables.Tables[1].TableName = "BillItem";
                m_AllTables.Tables[2].TableName = "BillDetail";
                m_AllTables.Tables[3].TableName = "SerialNum";
                m_AllTables.Tables[4].TableName = "BillItemPicture";
                m_AllTables.Tables[5].TableName = "BillPayTerms";
                m_AllTables.Tables[6].TableName = "BillRelation";
                m_AllTables.Tables[7].TableName = "BillCash";
                m_AllTables.Tables[8].TableName = "Entry";
                m_AllTables.Tables[9].TableName = "EntryDetail";
                m_AllTables.Tables[10].TableName = "BillPay";
                m_AllTables.Tables[11].TableName = "Bond";
                m_AllTables.Tables[12].TableName = "NotePayableHead";
                m_AllTables.Tables[13].TableName = "NotePayable";
            }
            catch (SqlException e1)
            {
                throw (e1);
            }
            finally
            {
                da.Dispose();
            }
            // True is returned only when Fill succeeds; SQL errors propagate to the caller.
            return true;
        }
    }
}
