namespace DataAccess
{
	/// <summary>
	/// A table the coupon designer offers; Name is shown in its list of tables.
	/// </summary>
	public class datasubtable
	{
		public string Name;
	}
}
