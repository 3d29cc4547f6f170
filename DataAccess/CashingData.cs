using System;
using System.Data;

namespace DataAccess
{
	/// <summary>
	/// Tables the host loads once and the readers use instead of the database: the options, the
	/// term replacements and the kept window dimensions. Each stays null until it is loaded.
	/// </summary>
	public class CashingData
	{
		public static DataTable m_Options = null;
		public static DataTable m_Terms = null;
		public static DataTable m_Dimensions = null;
	}
}
