using System;
using System.Collections;

namespace DataAccess
{
	/// <summary>
	/// A whole layout handed to the coupon designer and back: the fields (datafelde) and tables
	/// (datasubtable) it may use, its items and its page size in pixels.
	/// </summary>
	public class disghnclass
	{
		public ArrayList Avfield;
		public ArrayList Avgrid;
		public CouponObjectDataColl Obdesign;
		public int Pagewidth;
		public int Pagehieght;

		public disghnclass()
		{
			Avfield = new ArrayList();
			Avgrid = new ArrayList();
			Obdesign = new CouponObjectDataColl();
		}
	}
}
