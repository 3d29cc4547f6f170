using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace DataAccess
{
	/// <summary>
	/// Reads and deletes one record of a table by its GUID, on the shared connection.
	/// </summary>
	public class DbTools : BaseClass
	{
		/// <summary>
		/// Returns a DataSet holding the record in a table named after the database table.
		/// </summary>
		public static DataSet GetRec(string tableName, Guid guid)
		{
			DataSet ds = new DataSet();
			if(m_DataType == DataBaseType.SQLServer)
			{
				SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM " + tableName + " WHERE GUID = @GUID", (SqlConnection)GetConnection());
				adapter.SelectCommand.Parameters.Add("@GUID", SqlDbType.UniqueIdentifier).Value = guid;
				adapter.Fill(ds, tableName);
			}
			else
			{
				OracleDataAdapter adapter = new OracleDataAdapter("SELECT * FROM " + tableName + " WHERE GUID = :GUIDParam", (OracleConnection)GetConnection());
				adapter.SelectCommand.Parameters.Add("GUIDParam", OracleType.Raw).Value = guid.ToByteArray();
				adapter.Fill(ds, tableName);
			}
			return ds;
		}
		/// <summary>
		/// Deletes the record; a failure is thrown to the caller.
		/// </summary>
		public static void DeleteRec(string tableName, Guid guid)
		{
			if(m_DataType == DataBaseType.SQLServer)
			{
				SqlCommand cmd = new SqlCommand("DELETE FROM " + tableName + " WHERE GUID = @GUID", (SqlConnection)GetConnection());
				cmd.Parameters.Add("@GUID", SqlDbType.UniqueIdentifier).Value = guid;
				cmd.ExecuteNonQuery();
			}
			else
			{
				OracleCommand cmd = new OracleCommand("DELETE FROM " + tableName + " WHERE GUID = :GUIDParam", (OracleConnection)GetConnection());
				cmd.Parameters.Add("GUIDParam", OracleType.Raw).Value = guid.ToByteArray();
				cmd.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// The number after the highest one among the records the where clause keeps, 1 for the
		/// first record.
		/// </summary>
		public static long GetNewNum(string tableName, string where)
		{
			object o;
			if(where == null || where.Trim() == "")
				where = "1 = 1";
			if(m_DataType == DataBaseType.SQLServer)
			{
				SqlCommand cmd = new SqlCommand("SELECT MAX(Number) FROM " + tableName + " WHERE " + where, (SqlConnection)GetConnection());
				o = cmd.ExecuteScalar();
			}
			else
			{
				OracleCommand cmd = new OracleCommand("SELECT MAX(Num) FROM " + tableName + " WHERE " + where, (OracleConnection)GetConnection());
				o = cmd.ExecuteScalar();
			}
			if(o == null || o == DBNull.Value)
				return 1;
			return Convert.ToInt64(o) + 1;
		}
	}
}
