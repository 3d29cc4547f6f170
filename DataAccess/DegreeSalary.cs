/*
 * Saves degree-salary rows to SQL Server and looks up names by GUID. SaveDegreeSalary sends each
 * row not marked Deleted to UpdateInsertDegreeSalary, which calls an update-or-insert stored
 * procedure. Rows marked Deleted are removed by their original GUID through DbTools.DeleteRec.
 * GetName is a separate lookup that reads the Name column of whatever table it is given by name.
 */
using System;
using System.Data;
using System.Data.SqlClient;//SQL Server .NET Data Provider
using System.Data.OracleClient;//Oracle Data Provider


namespace DataAccess
{
	/// <summary>
	/// Summary description for DegreeSalary.
	/// </summary>
	public class DegreeSalary: BaseClass
	{
		public DegreeSalary()
		{
		}
		
		
		public static void  SaveDegreeSalary (DataTable DegreeSalary  )
		{

			try
			{
				foreach(DataRow r in DegreeSalary .Rows)
				{
					// Unchanged rows are written as well, and deleted rows are handled only by the
					// next branch, where the key comes from the Original version.
					if ( r.RowState != DataRowState.Deleted )
					{
						UpdateInsertDegreeSalary(r);
					}
					if( r.RowState ==DataRowState.Deleted && r.HasVersion(DataRowVersion.Original))
					{
						Guid g = (Guid)r["GUID",DataRowVersion.Original];
						DbTools.DeleteRec(DbConst.Tables.DegreeSalary,g);
					}
				}
					
			}

			catch (SqlException se)
			{
				throw se;
			}
		}
		public static string GetName(string Table,string guid)
		{
			
			string Name="";
			switch(m_DataType)
			{
				case BaseClass.DataBaseType.SQLServer:					
				{
			SqlCommand cmd = new SqlCommand("",(SqlConnection ) GetConnection());
			cmd.CommandType = CommandType.Text;
			// The table name is spliced into the SQL text while the GUID is bound as a VarChar
			// parameter, e.g. Table "Degree" gives: select Name from Degree Where Guid = @Guid.
			cmd.CommandText = "select Name from ";
			cmd.CommandText += Table;
			cmd.CommandText +=" Where Guid = " ;
			cmd.CommandText = cmd.CommandText  + "@Guid";
			// A null guid is sent as NULL, which matches no row, so the result is an empty name.
			cmd.Parameters.Add("@Guid",System.Data.SqlDbType.VarChar).Value = guid == null ? (object)DBNull.Value : guid;
			
			try
			{
				SqlDataReader dr = cmd.ExecuteReader();
				// Only the first matching row is used; with no match, or for a data type other
				// than SQL Server, the method returns an empty string.
				if (dr.Read())
				{
					Name=dr.GetString(0);
				}
				dr.Close();
			}

			catch (SqlException se)
			{
				throw se;
			}

			finally 
			{
				cmd.Dispose();
			
			}
				}
				break;
			}

			return  Name;
		}
		public static void  UpdateInsertDegreeSalary (DataRow r)
		{
			switch(m_DataType)
			{
				case BaseClass.DataBaseType.SQLServer:					
				{
			SqlConnection cnn= (SqlConnection) GetConnection();
			SqlCommand cmd = new SqlCommand(DbConst.StoredProcedure.prcDegreeSalary_UpdateInsert,cnn);
			cmd.CommandType = CommandType.StoredProcedure;
			// Each of the three GUID fields is parsed from its string form, so every one must be
			// present; a DBNull field throws FormatException.
			cmd.Parameters.Add(DbConst.Param.GUID,System.Data.SqlDbType.UniqueIdentifier).Value = new Guid(r[DbConst.Fields.FldGUID].ToString());
			cmd.Parameters.Add(DbConst.Param.DegreeGUID,System.Data.SqlDbType.UniqueIdentifier).Value = new Guid(r[DbConst.Fields.FldDegreeGUID].ToString());
			cmd.Parameters.Add(DbConst.Param.CertificateGUID,System.Data.SqlDbType.UniqueIdentifier).Value = new Guid(r[DbConst.Fields.FldCertificateGUID].ToString());
			cmd.Parameters.Add(DbConst.Param.StartSalary,System.Data.SqlDbType.Float).Value        = r[DbConst.Fields.FldStartSalary];
			cmd.Parameters.Add(DbConst.Param.Number,System.Data.SqlDbType.Int).Value         = r[DbConst.Fields.FldNumber];

			try
			{
				cmd.ExecuteNonQuery();			
			}

			catch (SqlException se)
			{
				throw se;				
			}
			catch  (Exception ex)
			{
				throw ex;				
																		
			}
			finally
			{
				cmd.Dispose();
			}
				}
				break;
			}
		}

	}
}
