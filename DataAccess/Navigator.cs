using System;

namespace DataAccess
{
	/// <summary>
	/// The record the Navigator control stands on.
	/// </summary>
	public class Navigator
	{
		/// <summary>
		/// A record by its GUID and its number; an empty GUID means no record.
		/// </summary>
		public class NavigatorRec
		{
			public Guid m_Guid = Guid.Empty;
			public long m_Number = 0;

			public void Empty()
			{
				m_Guid = Guid.Empty;
				m_Number = 0;
			}
		}
	}
}
