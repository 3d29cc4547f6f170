using System;

namespace DataAccess
{
	/// <summary>
	/// Summary description for TimeTrace.
	/// </summary>
	public class TimeTrace
	{
		/// <summary>
		/// The time is captured once, at construction, as local time.
		/// </summary>
		private DateTime Time;
		public TimeTrace()
		{
			Time = DateTime.Now ;
		}

		public DateTime GetTime()
		{
            return Time ; 
		}
	}
}
