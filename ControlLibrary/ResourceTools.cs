/*
 * Looks up strings in the library's resource file and then rewrites them through the cached term
 * table.
 */
using System;
using System.Data;
using System.Resources;
using System.Reflection;


namespace ControlLibrary
{
	public class ResourceTools
	{
		public static string StringResourceFile = "ControlLibrary.Strings";
		public static string GetString (string name)
		{
			ResourceManager rm = new ResourceManager(StringResourceFile, typeof(ResourceTools).Assembly);
			string s = rm.GetString(name);
			if(s == null)
			{
				// A missing resource yields the key itself, so callers get the key as text instead
				// of null.
				s=name;
			}
			s = ReplaceTerms(s);
			return s;
		}
		public static string ReplaceTerms (string str)
		{
			string s = str;
			if(DataAccess.CashingData.m_Terms!=null)
			{
				foreach(DataRow r in DataAccess.CashingData.m_Terms.Rows)
				{
					string oldTerm = (string)r["OldTerm"];
					string newTerm = (string)r["NewTerm"];
					// Only the first row whose OldTerm occurs is applied, and later rows are not
					// checked.
					if(str.Contains(oldTerm) == true)
					{
						s = str.Replace(oldTerm,newTerm);
						break;
					}
				}
			}
			return s;

		}
	}
}
