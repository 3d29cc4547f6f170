using System;
using System.Data;
using DataAccess;

namespace Business
{
	/// <summary>
	/// Employees for the screens, read through EmployeeFilter.
	/// </summary>
	public class EmployeeBusiness
	{
		public EmployeeBusiness()
		{
		}

		/// <summary>
		/// Every employee: the filter row is left empty, so no name, code, card number or
		/// department narrows the list.
		/// </summary>
		public DataTable GetList()
		{
			DataTable filter = new DataTable();
			filter.Columns.Add("Name", typeof(string));
			filter.Columns.Add("Code", typeof(string));
			filter.Columns.Add("CardNum", typeof(string));
			filter.Columns.Add("DepartmentGuid", typeof(Guid));
			return EmployeeFilter.GetTable(filter.NewRow(), DbConst.Tables.Employee);
		}
	}
}
