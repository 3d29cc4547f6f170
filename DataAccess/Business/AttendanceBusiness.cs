using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DataAccess;

namespace Business
{
	/// <summary>
	/// Time states (leaves, absences, ...) for the screens, read from the TimeState table. A state
	/// is counted by the day or by the hour, as its Type column says.
	/// </summary>
	public class AttendanceBusiness
	{
		public const int DailyType = 0;
		public const int HourlyType = 1;

		public class TimeState
		{
			public Guid GUID = Guid.Empty;
			public string Name = "";
			public string LatinName = "";
			public bool Arabic;

			/// <summary>
			/// The native name when Arabic is set or there is no Latin name, else the Latin name.
			/// </summary>
			public override string ToString()
			{
				if (Arabic || LatinName == "")
					return Name;
				else
					return LatinName;
			}
		}

		public class TimeStateCollection : CollectionBase
		{
			public void AddNode(TimeState m_Node)
			{
				base.List.Add(m_Node);
			}

			public TimeState this[int nodeIndex]
			{
				get
				{
					return (TimeState)base.List[nodeIndex];
				}
			}
		}

		public AttendanceBusiness()
		{
		}

		/// <summary>
		/// Every time state; each is shown by its native name when arabic is set.
		/// </summary>
		public TimeStateCollection GetTimeStateAllType(bool arabic)
		{
			return GetTimeStates(-1, arabic);
		}

		public TimeStateCollection GetTimeStatedaily(bool arabic)
		{
			return GetTimeStates(DailyType, arabic);
		}

		public TimeStateCollection GetTimeStatehorly(bool arabic)
		{
			return GetTimeStates(HourlyType, arabic);
		}

		/// <summary>
		/// The states of one type, or of every type for a negative one, in the order of their flag
		/// bits.
		/// </summary>
		private TimeStateCollection GetTimeStates(int type, bool arabic)
		{
			TimeStateCollection states = new TimeStateCollection();
			SqlCommand cmd = new SqlCommand("select GUID, Name, LatinName from TimeState where @Type < 0 or Type = @Type order by FlagValue", (SqlConnection)BaseClass.GetConnection());
			cmd.Parameters.Add("@Type", SqlDbType.Int).Value = type;
			using (SqlDataReader dr = cmd.ExecuteReader())
			{
				while (dr.Read())
				{
					TimeState s = new TimeState();
					s.GUID = dr.GetGuid(0);
					s.Name = dr.IsDBNull(1) ? "" : dr.GetString(1);
					s.LatinName = dr.IsDBNull(2) ? "" : dr.GetString(2);
					s.Arabic = arabic;
					states.AddNode(s);
				}
			}
			return states;
		}
	}
}
