namespace DataAccess
{
	/// <summary>
	/// The items of a layout (disghnclass.Obdesign).
	/// </summary>
	public class CouponObjectDataColl : System.Collections.CollectionBase
	{
		public void AddNode(CouponObjectData node)
		{
			base.List.Add(node);
		}

		public CouponObjectData this[int index]
		{
			get
			{
				return (CouponObjectData)List[index];
			}
			set
			{
				List[index] = value;
			}
		}
	}
}
