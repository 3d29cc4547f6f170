using System;
using System.Collections;

namespace AccDataAccess
{
	/// <summary>
	/// The current user's rights on the program's functions, which the host loads once after the
	/// login; the readers ask this cache, not the database.
	/// </summary>
	public class Security
	{
		/// <summary>
		/// Function GUID (Permission) to the user's SecOfFunc; null until the host loads it.
		/// </summary>
		public static Hashtable m_SecOfFuncs = null;

		public class SecOfFunc
		{
			public bool m_Insert = false;
		}

		/// <summary>
		/// A function the cache does not hold grants nothing.
		/// </summary>
		public static SecOfFunc GetSecOfFunc_FromCash(Guid funcGuid)
		{
			if(m_SecOfFuncs != null && m_SecOfFuncs[funcGuid] != null)
				return (SecOfFunc)m_SecOfFuncs[funcGuid];
			return new SecOfFunc();
		}
	}
}
