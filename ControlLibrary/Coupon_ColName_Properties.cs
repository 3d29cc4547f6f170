using System;

namespace ControlLibrary
{
	/// <summary>
	/// The properties of a column-name item of a coupon design; the designer makes one for the
	/// selected item.
	/// </summary>
	public class Coupon_ColName_Properties
	{
		public DataAccess.CouponDataRow m_DataRow;

		public Coupon_ColName_Properties(DataAccess.CouponDataRow row)
		{
			m_DataRow = row;
		}
	}
}
