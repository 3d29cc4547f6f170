using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess;

namespace Business
{
	/// <summary>
	/// Walks the records of a table in the order of their Number column, among those the caller's
	/// where clause keeps. Unless withoutSec is set, a user who may not see all records sees only
	/// those whose Security row shares a bit with the user's flag. A record not found comes back
	/// with an empty GUID.
	/// </summary>
	public class Navigator
	{
		public Navigator()
		{
		}

		public DataAccess.Navigator.NavigatorRec GetFirstRec(string table, DataAccess.Navigator.NavigatorRec cur, string where, bool withoutSec)
		{
			return GetRec(table, "", "", 0, where, withoutSec);
		}

		public DataAccess.Navigator.NavigatorRec GetPrevRec(string table, DataAccess.Navigator.NavigatorRec cur, string where, bool withoutSec)
		{
			return GetRec(table, " AND Number < @Number", " DESC", cur.m_Number, where, withoutSec);
		}

		public DataAccess.Navigator.NavigatorRec GetNextRec(string table, DataAccess.Navigator.NavigatorRec cur, string where, bool withoutSec)
		{
			return GetRec(table, " AND Number > @Number", "", cur.m_Number, where, withoutSec);
		}

		public DataAccess.Navigator.NavigatorRec GetLastRec(string table, DataAccess.Navigator.NavigatorRec cur, string where, bool withoutSec)
		{
			return GetRec(table, "", " DESC", 0, where, withoutSec);
		}

		public DataAccess.Navigator.NavigatorRec GetRecOfNum(string table, long num, string where, bool withoutSec)
		{
			return GetRec(table, " AND Number = @Number", "", num, where, withoutSec);
		}

		/// <summary>
		/// The number of the record, 0 when there is none.
		/// </summary>
		public long GetNumberOfGUID(string table, Guid g)
		{
			return GetNumberOfGUID_FromCloud(table, g, (SqlConnection)BaseClass.GetConnection());
		}

		/// <summary>
		/// Same as GetNumberOfGUID, on the caller's connection.
		/// </summary>
		public long GetNumberOfGUID_FromCloud(string table, Guid g, SqlConnection cloudConn)
		{
			SqlCommand cmd = new SqlCommand("SELECT Number FROM " + table + " WHERE GUID = @GUID", cloudConn);
			cmd.Parameters.Add("@GUID", SqlDbType.UniqueIdentifier).Value = g;
			object o = cmd.ExecuteScalar();
			if (o == null || o == DBNull.Value)
				return 0;
			return Convert.ToInt64(o);
		}

		private DataAccess.Navigator.NavigatorRec GetRec(string table, string numCond, string order, long num, string where, bool withoutSec)
		{
			BaseClass.UserInfo user = BaseClass.GetCurrentUserInfo();
			string sql = "SELECT TOP 1 GUID, Number FROM " + table + " WHERE 1 = 1" + numCond;
			if (where != null && where.Trim() != "")
				sql += " AND (" + where + ")";
			if (!withoutSec && !user.m_AllRec)
				sql += " AND EXISTS (SELECT GUID FROM Security s WHERE s.GUID = " + table + ".GUID AND s.BrowseFlag & @UserFlag <> 0)";
			sql += " ORDER BY Number" + order;

			SqlCommand cmd = new SqlCommand(sql, (SqlConnection)BaseClass.GetConnection());
			cmd.Parameters.Add("@Number", SqlDbType.BigInt).Value = num;
			cmd.Parameters.Add("@UserFlag", SqlDbType.BigInt).Value = user.m_Flag;
			DataAccess.Navigator.NavigatorRec rec = new DataAccess.Navigator.NavigatorRec();
			using (SqlDataReader dr = cmd.ExecuteReader())
			{
				if (dr.Read())
				{
					rec.m_Guid = dr.GetGuid(0);
					rec.m_Number = Convert.ToInt64(dr.GetValue(1));
				}
			}
			return rec;
		}
	}
}
