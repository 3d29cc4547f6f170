using System;
using System.Windows.Forms;

namespace ControlLibrary
{
	/// <summary>
	/// A list header paired with the table column it shows.
	/// </summary>
	public class ColHeaderAndColdetails
	{
		public ColumnHeader ch;
		public DataAccess.CouponDataRow cn;
	}
}
