using System;

namespace DataAccess
{
	public class AttendanceParamData : BaseClass
	{
		public class AttendanceParamNode
		{
		}
	}
}
