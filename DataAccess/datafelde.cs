using System;

namespace DataAccess
{
	/// <summary>
	/// A data field the coupon designer offers: its shown name, the field name an item binds to,
	/// and the value it stands for.
	/// </summary>
	public class datafelde
	{
		public string Name;
		public string Feldname;
		public Guid GuidValue = Guid.Empty;
		public int fieldType;
		public int valueType;

		public datafelde(string name, string feldname)
		{
			Name = name;
			Feldname = feldname;
		}
	}
}
