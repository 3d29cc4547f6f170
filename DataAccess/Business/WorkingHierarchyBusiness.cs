using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess;

namespace Business
{
	/// <summary>
	/// The working calendar: years hold pay months (the month table), months hold days (the Day
	/// table), and each day has a day type (the DayType table).
	/// </summary>
	public class WorkingHierarchyBusiness
	{
		public class TMonth
		{
			/// <summary>
			/// The months of a year in number order, or of every year for 0, in the first table.
			/// </summary>
			public DataSet GetList(long year)
			{
				DataSet ds = new DataSet();
				DataTable months = Month.GetMonthColumns();
				if (year != 0)
				{
					months.Merge(Month.GetMonthofYear((int)year));
				}
				else
				{
					foreach (DataRow r in Month.GetYearsList().Rows)
						months.Merge(Month.GetMonthofYear(Convert.ToInt32(r["Year"])));
				}
				ds.Tables.Add(months);
				return ds;
			}
		}

		public class TDay
		{
			/// <summary>
			/// The days of one month in date order.
			/// </summary>
			public DataTable GetList(Guid monthGUID)
			{
				SqlDataAdapter adp = new SqlDataAdapter("Select * From Day Where MonthGUID = @MonthGUID ORDER By Date", (SqlConnection)BaseClass.GetConnection());
				adp.SelectCommand.Parameters.Add("@MonthGUID", SqlDbType.UniqueIdentifier).Value = monthGUID;
				DataTable dt = new DataTable("Day");
				adp.Fill(dt);
				return dt;
			}
		}

		public class DayType
		{
			public DataTable GetList()
			{
				SqlDataAdapter adp = new SqlDataAdapter("Select * From DayType ORDER By Number", (SqlConnection)BaseClass.GetConnection());
				DataTable dt = new DataTable("DayType");
				adp.Fill(dt);
				return dt;
			}
		}
	}
}
