/*
 * Checks resource text lookup: a known key gives its text, an unknown key gives the key itself,
 * and a loaded term table rewrites each old term to its new one, even inside a word, as in
 * Keyname.
 */
using System.Data;
using ControlLibrary;
using DataAccess;
using Xunit;

namespace Tests.ControlLibrary
{
	public class ResourceToolsTests
	{
		[Fact]
		public void TextOfKeyWithTermsReplaced()
		{
			Assert.Equal("A name is required.", ResourceTools.GetString("NameReq"));
			Assert.Equal("EAN Barcode", BaseForm.GetString("EAN"));
			Assert.Equal("NoSuchKey", ResourceTools.GetString("NoSuchKey"));

			DataTable terms = new DataTable();
			terms.Columns.Add("OldTerm", typeof(string));
			terms.Columns.Add("NewTerm", typeof(string));
			terms.Rows.Add("employee", "worker");
			terms.Rows.Add("name", "title");
			CashingData.m_Terms = terms;
			try
			{
				Assert.Equal("A title is required.", ResourceTools.GetString("NameReq"));
				Assert.Equal("Current user", ResourceTools.GetString("CurrentUser"));
				Assert.Equal("Keytitle", ResourceTools.GetString("Keyname"));
			}
			finally
			{
				// Clears the static term cache so later tests see no replacements.
				CashingData.m_Terms = null;
			}
		}
	}
}
