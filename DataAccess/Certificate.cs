/*
 * Writes the rows of an edited certificate table back to SQL Server. SaveCertificate walks every
 * row. Each row not marked deleted goes to UpdateInsertCertificate, which runs the
 * update-or-insert stored procedure. Each removed row is deleted by its key through
 * DbTools.DeleteRec.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DataAccess
{
	public class Certificate : BaseClass
	{
		public Certificate()
		{
			//Do not Remove
		}

		public static void SaveCertificate(System.Data.DataTable Certificate)
		{
			try
			{
				//Loop through all rows in data table
				foreach(System.Data.DataRow theRowToSave in Certificate.Rows )
				{
					// Only the Deleted state is tested, so Unchanged rows are sent to the stored
					// procedure as well as Added and Modified ones.
					if (theRowToSave.RowState != System.Data.DataRowState.Deleted)
					{
                        UpdateInsertCertificate(theRowToSave);
					}

					// The current values of a deleted row cannot be read, so its key is taken from
					// the Original version.
					if ((theRowToSave.RowState == System.Data.DataRowState.Deleted)
					    && (theRowToSave.HasVersion(System.Data.DataRowVersion.Original)))
					{
						//If its in delete state then delete it from database
						System.Guid g = (System.Guid)theRowToSave["GUID", System.Data.DataRowVersion.Original];

                        DataAccess.DbTools.DeleteRec(DataAccess.DbConst.Tables.Certificate, g);
					}

				}
			}
			catch(SqlException sqlErr)
			{
				throw(sqlErr);
			}

		}

		public static void UpdateInsertCertificate(System.Data.DataRow r)
		{
            // For any database type other than SQL Server, this method does nothing.
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlConnection cn = (SqlConnection)GetConnection();  
				SqlCommand cmd = new SqlCommand(DbConst.StoredProcedure.prcCertificate_UpdateInsert, cn);
				cmd.CommandType = CommandType.StoredProcedure;
				// The GUID column is turned to text and parsed back, so it must hold a value in
				// Guid text form; a DBNull gives an empty string, and the parse throws.
				cmd.Parameters.Add(DbConst.Param.GUID, SqlDbType.UniqueIdentifier).Value = new Guid(r[DbConst.Fields.FldGUID].ToString());
				cmd.Parameters.Add(DbConst.Param.Code, SqlDbType.VarChar).Value = r[DbConst.Fields.FldCode];
				cmd.Parameters.Add(DbConst.Param.Name, SqlDbType.VarChar).Value = r[DbConst.Fields.FldName];
				cmd.Parameters.Add(DbConst.Param.LatinName, SqlDbType.VarChar).Value = r[DbConst.Fields.FldLatinName];
				cmd.Parameters.Add(DbConst.Param.Number, SqlDbType.Int).Value = r[DbConst.Fields.FldNumber];

				try
				{
					cmd.ExecuteNonQuery();
				}
				catch(SqlException sqlErr)
				{
					throw (sqlErr);
				}
                catch (Exception err)
                {
                    throw (err);
                }
                finally
                {
                    // Only the command is disposed here; the connection from GetConnection is not
                    // closed by this method.
                    cmd.Dispose();
                }
            }
        }
    }
}
