using System;
using System.Data.SqlClient;

namespace DataAccess
{
	/// <summary>
	/// The activity log: who did what, when, on which screen and record.
	/// </summary>
	public class LogFileData : BaseClass
	{
		public enum Operations
		{
			Save = 1
		}

		/// <summary>
		/// Writes one entry for the current user; recordGuid may be Guid.Empty when the entry is
		/// about a screen rather than one record.
		/// </summary>
		public static void Registration(Guid recordGuid, Operations operation, int screenId, string screenName)
		{
			UserInfo user = GetCurrentUserInfo();
			using(SqlCommand com = new SqlCommand("INSERT INTO LogFile (GUID, LogDate, UserGUID, UserName, RecordGUID, Operation, ScreenID, ScreenName) VALUES (@GUID, @LogDate, @UserGUID, @UserName, @RecordGUID, @Operation, @ScreenID, @ScreenName)", (SqlConnection)BaseClass.GetConnection()))
			{
				com.Parameters.AddWithValue("@GUID", Guid.NewGuid());
				com.Parameters.AddWithValue("@LogDate", DateTime.Now);
				com.Parameters.AddWithValue("@UserGUID", user == null ? Guid.Empty : user.m_Guid);
				com.Parameters.AddWithValue("@UserName", user == null ? "" : user.m_Name);
				com.Parameters.AddWithValue("@RecordGUID", recordGuid);
				com.Parameters.AddWithValue("@Operation", (int)operation);
				com.Parameters.AddWithValue("@ScreenID", screenId);
				com.Parameters.AddWithValue("@ScreenName", screenName == null ? "" : screenName);
				com.ExecuteNonQuery();
			}
		}
	}
}
