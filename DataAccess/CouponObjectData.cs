using System;

namespace DataAccess
{
	/// <summary>
	/// A control on the design page and the row it shows. CouD is a field, so the form can pass it
	/// by ref.
	/// </summary>
	public class CouponObjectData
	{
		public object Obj;
		public CouponDataRow CouD;

		public CouponObjectData()
		{
			CouD = new CouponDataRow();
		}

		public CouponObjectData(object obj, CouponDataRow couD)
		{
			Obj = obj;
			CouD = couD;
		}
	}
}
