using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Data.Common;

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
		/// Deletes the record, inside the caller's transaction when one is given; a failure is thrown
		/// to the caller.
		/// </summary>
		public static void DeleteRec(string tableName, Guid guid, DbTransaction trans = null)
		{
			if(m_DataType == DataBaseType.SQLServer)
			{
				SqlCommand cmd = new SqlCommand("DELETE FROM " + tableName + " WHERE GUID = @GUID", (SqlConnection)GetConnection(), (SqlTransaction)trans);
				cmd.Parameters.Add("@GUID", SqlDbType.UniqueIdentifier).Value = guid;
				cmd.ExecuteNonQuery();
			}
			else
			{
				OracleCommand cmd = new OracleCommand("DELETE FROM " + tableName + " WHERE GUID = :GUIDParam", (OracleConnection)GetConnection(), (OracleTransaction)trans);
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

		#region "Dimensions"
		/// <summary>
		/// Returns an empty table with the columns of the database table.
		/// </summary>
		public static DataTable GetTableSchema(string tableName)
		{
			DataTable table = new DataTable(tableName);
			SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM " + tableName + " WHERE 1 = 0", (SqlConnection)GetConnection());
			adapter.Fill(table);
			return table;
		}
		/// <summary>
		/// The window sizes and column widths the current user kept for the form.
		/// </summary>
		public static DataTable GetDimensionsTable(string form, Guid type)
		{
			DataTable table = new DataTable("Dimensions");
			SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM Dimensions WHERE Form = @Form AND Type = @Type AND UserGUID = @UserGUID", (SqlConnection)GetConnection());
			adapter.SelectCommand.Parameters.Add("@Form", SqlDbType.NVarChar).Value = form;
			adapter.SelectCommand.Parameters.Add("@Type", SqlDbType.UniqueIdentifier).Value = type;
			adapter.SelectCommand.Parameters.Add("@UserGUID", SqlDbType.UniqueIdentifier).Value = GetCurrentUserInfo().m_Guid;
			adapter.Fill(table);
			return table;
		}
		/// <summary>
		/// Replaces the current user's rows of the form by the rows of the table.
		/// </summary>
		public static void SaveDimensionsTable(string form, Guid type, DataTable dimensions)
		{
			SqlConnection cnn = (SqlConnection)GetConnection();
			SqlCommand cmd = new SqlCommand("DELETE FROM Dimensions WHERE Form = @Form AND Type = @Type AND UserGUID = @UserGUID", cnn);
			cmd.Parameters.Add("@Form", SqlDbType.NVarChar).Value = form;
			cmd.Parameters.Add("@Type", SqlDbType.UniqueIdentifier).Value = type;
			cmd.Parameters.Add("@UserGUID", SqlDbType.UniqueIdentifier).Value = GetCurrentUserInfo().m_Guid;
			cmd.ExecuteNonQuery();
			foreach(DataRow r in dimensions.Rows)
			{
				cmd = new SqlCommand("INSERT INTO Dimensions (Form, UserGUID, Type, obj, prop, Value) VALUES (@Form, @UserGUID, @Type, @obj, @prop, @Value)", cnn);
				cmd.Parameters.Add("@Form", SqlDbType.NVarChar).Value = r["Form"];
				cmd.Parameters.Add("@UserGUID", SqlDbType.UniqueIdentifier).Value = r["UserGUID"];
				cmd.Parameters.Add("@Type", SqlDbType.UniqueIdentifier).Value = r["Type"];
				cmd.Parameters.Add("@obj", SqlDbType.NVarChar).Value = r["obj"];
				cmd.Parameters.Add("@prop", SqlDbType.NVarChar).Value = r["prop"];
				cmd.Parameters.Add("@Value", SqlDbType.Float).Value = r["Value"];
				cmd.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Same as GetDimensionsTable, from CashingData.m_Dimensions.
		/// </summary>
		public static DataTable GetDimensionsTable_FromCash(string form, Guid type)
		{
			DataTable table = CashingData.m_Dimensions.Clone();
			foreach(DataRow r in CashingData.m_Dimensions.Select(DimensionsFilter(form, type)))
				table.ImportRow(r);
			return table;
		}
		/// <summary>
		/// Same as SaveDimensionsTable, in CashingData.m_Dimensions.
		/// </summary>
		public static void SaveDimensionsTable_ToCash(string form, Guid type, DataTable dimensions)
		{
			foreach(DataRow r in CashingData.m_Dimensions.Select(DimensionsFilter(form, type)))
				CashingData.m_Dimensions.Rows.Remove(r);
			foreach(DataRow r in dimensions.Rows)
				CashingData.m_Dimensions.ImportRow(r);
		}
		private static string DimensionsFilter(string form, Guid type)
		{
			return "Form = '" + form.Replace("'", "''") + "' AND Type = '" + type + "' AND UserGUID = '" + GetCurrentUserInfo().m_Guid + "'";
		}
		#endregion
	}
}
