/*
 * Holds one global parameter's fields; ToString shows m_Name when m_RToL is set or m_LatinName is
 * empty, and m_LatinName otherwise.
 */
using System;
namespace DataAccess
{
	public class GlobalParamItem
	{
		public Guid m_GUID = Guid.Empty;
		public string m_Code = "";

		public string m_Name ="";
		public string m_LatinName ="";

		public int m_Number =0;
		public int m_Type = 0;
		public int m_ValueType = 0;
		public long m_Options = 0;
		public override string ToString()
		{
			if(BaseClass.m_RToL || m_LatinName == "")
				return m_Name;
			else
				return m_LatinName;
		}
	}
}
