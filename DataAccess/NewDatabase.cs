using System;

namespace DataAccess
{
	/// <summary>
	/// The items a new database is set up with, as the default configurations take them.
	/// </summary>
	public class NewDatabase
	{
		public class TimeStateItems
		{
		}
		public class NewDataBaseInfo
		{
		}
	}
}
