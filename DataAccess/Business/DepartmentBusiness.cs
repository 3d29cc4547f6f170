using System.Data;
using DataAccess;

namespace Business
{
	/// <summary>
	/// Departments for the screens, read through DepartmentData.
	/// </summary>
	public class DepartmentBusiness
	{
		public DepartmentBusiness()
		{
		}

		/// <summary>
		/// The departments the current user may see; the first table holds the CodeName and GUID
		/// columns.
		/// </summary>
		public DataSet GetDepartmentsList()
		{
			return new DepartmentData().GetDepartmentsList();
		}
	}
}
