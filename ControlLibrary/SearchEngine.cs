using System;
using System.Data;
using System.Data.SqlClient;

namespace ControlLibrary
{
	/// <summary>
	/// Finds the records of a table or view whose name, Latin name, code or one of the listed
	/// fields contains the search text. The table needs the columns GUID, Name, LatinName and Code.
	/// </summary>
	public class SearchEngine
	{
		public string m_TableName;
		public string[] m_Fields;
		public string[] m_FieldCaptions;
		public string m_OrderBy;
		public string m_SearchText = "";

		public class SearchResult
		{
			public Guid m_Guid = Guid.Empty;
			public string m_Name = "";
			public string m_LatinName = "";
			public string m_Code = "";
			public DataRow m_DataRow = null;
		}

		public class SearchResults : System.Collections.CollectionBase
		{
			public SearchResults() : base()
			{
			}

			public void AddNode(SearchResult m_Node)
			{
				base.List.Add(m_Node);
			}

			public SearchResult this[int nodeIndex]
			{
				get
				{
					return (SearchResult)base.List[nodeIndex];
				}
				set
				{
					base.List[nodeIndex] = value;
				}
			}
		}

		/// <summary>
		/// fields: the columns shown and searched besides name and code, comma separated;
		/// fieldCaptions: their captions, in the same order; orderBy: the columns the records are
		/// sorted by ("Code", "Name DESC"), empty for none.
		/// </summary>
		public SearchEngine(string table, string fields, string fieldCaptions, string orderBy)
		{
			m_TableName = table;
			m_Fields = SplitList(fields);
			m_FieldCaptions = SplitList(fieldCaptions);
			m_OrderBy = orderBy;
		}

		private static string[] SplitList(string list)
		{
			if(list == null || list.Trim() == "")
				return new string[0];
			string[] items = list.Split(',');
			for(int i = 0; i < items.Length; i++)
				items[i] = items[i].Trim();
			return items;
		}

		/// <summary>
		/// The records matching m_SearchText, with the columns Name, LatinName, GUID, Code and
		/// each of m_Fields. exact: the text must be the whole value, not a part of it.
		/// </summary>
		public DataTable Search(bool exact)
		{
			string columns = "Name, LatinName, GUID, Code";
			string where = "Name LIKE @Text OR LatinName LIKE @Text OR Code LIKE @Text";
			foreach(string field in m_Fields)
			{
				if(field != "GUID" && field != "Name" && field != "LatinName" && field != "Code")
				{
					columns += ", " + field;
					where += " OR " + field + " LIKE @Text";
				}
			}
			string sql = "SELECT " + columns + " FROM " + m_TableName + " WHERE " + where;
			if(m_OrderBy != null && m_OrderBy.Trim() != "")
				sql += " ORDER BY " + m_OrderBy;

			SqlDataAdapter adapter = new SqlDataAdapter(sql, (SqlConnection)DataAccess.BaseClass.GetConnection());
			adapter.SelectCommand.Parameters.Add("@Text", SqlDbType.NVarChar).Value = exact ? m_SearchText : "%" + m_SearchText + "%";
			DataTable table = new DataTable(m_TableName);
			adapter.Fill(table);
			return table;
		}

		/// <summary>
		/// The records containing the text, in the search order.
		/// </summary>
		public SearchResults Search(string text)
		{
			m_SearchText = text;
			SearchResults results = new SearchResults();
			foreach(DataRow r in Search(false).Rows)
			{
				SearchResult sr = new SearchResult();
				sr.m_Guid = new Guid(r["GUID"].ToString());
				sr.m_Name = r["Name"].ToString();
				sr.m_LatinName = r["LatinName"].ToString();
				sr.m_Code = r["Code"].ToString();
				sr.m_DataRow = r;
				results.AddNode(sr);
			}
			return results;
		}
	}
}
