using System;

namespace AccDataAccess
{
	/// <summary>
	/// The GUIDs that name the program's functions in the user's rights (Security).
	/// </summary>
	public class Permission
	{
		/// <summary>
		/// The cards of the accounting part, each one function.
		/// </summary>
		public class CardPermissionGUID
		{
			public static readonly Guid StoreCard		= new Guid("ac4cca21-422a-4cbd-967c-ca2902840b7f");
			public static readonly Guid CostCenterCard	= new Guid("6247c028-8914-46a6-bd40-5c13ef83ae10");
			public static readonly Guid AccGroupCard	= new Guid("905bdff6-dcc6-43b1-a850-fb412dea34af");
			public static readonly Guid AccountCard		= new Guid("6ec2a5a6-5eb6-4495-9d57-fcf589cb546d");
			public static readonly Guid MatGroup		= new Guid("f294c2a0-81d5-46f8-9d54-95e134080cf3");
			public static readonly Guid MaterialCard	= new Guid("f6a83924-1298-473f-8e0b-c70db774f5e9");
			public static readonly Guid CustomerCard	= new Guid("7a06fb8d-0955-4087-ac8f-7bf2daa299c4");
		}
	}
}
