/*
 * Tests the search dialog and the grid search editor against seeded departments. Departments are
 * saved through DepartmentData, and keys are sent as window messages so that the controls' own key
 * handling runs. DepartmentCard is put in the dialog's static card fields so that each add-new can
 * be counted. The checks cover filtering, picking, adding new records, the insert right, per-user
 * sizes and how the editor resolves typed text.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using AccDataAccess;
using ControlLibrary;
using DataAccess;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests.ControlLibrary
{
	[Collection("Database")]
	public class SearchTests
	{
		private const int WM_KEYDOWN = 0x0100;
		private readonly SqlServerFixture m_Server;

		public SearchTests(SqlServerFixture server)
		{
			m_Server = server;
		}

		/// <summary>
		/// A card as the host registers it: saves a department named by the typed text.
		/// </summary>
		public class DepartmentCard : Form
		{
			/// <summary>
			/// Counts constructions across all tests, so compare it against a value read just
			/// before, never against a fixed number.
			/// </summary>
			public static int s_Opened;

			public DepartmentCard(string text)
			{
				s_Opened++;
				// On Shown it saves a department named by the passed text, with code 99, then
				// closes, so the search grid can find it afterwards.
				Shown += delegate { Department(text, "", "99"); Close(); };
			}
		}

		private static SearchResultForm Open(string table)
		{
			SearchResultForm dlg = new SearchResultForm(new SearchEngine(table, "Number", "No.", "Code"));
			dlg.Show();
			return dlg;
		}

		private static Guid Department(string name, string latinName, string code)
		{
			DataTable t = DepartmentData.GetTableSchema();
			Guid g = Guid.NewGuid();
			t.Rows.Add(g, Guid.Empty, 1, name, latinName, code);
			DataSet ds = new DataSet();
			ds.Tables.Add(t);
			return new DepartmentData().UpdateInsertCard(ds);
		}

		private static void Key(Control c, Keys key)
		{
			// SendMessage delivers WM_KEYDOWN synchronously, so the control has handled the key
			// when the call returns.
			Api.SendMessage((int)c.Handle, WM_KEYDOWN, (int)key, 0);
		}

		[Fact]
		public void DialogFindsPicksAndAddsNew()
		{
			m_Server.Connect();
			Department("Sales", "Ventes", "10");
			Guid salaries = Department("Salaries", "", "11");
			Department("Stores", "Magasins", "20");
			SearchResultForm.m_DepartmentCard = typeof(DepartmentCard);
			SearchResultForm dlg = new SearchResultForm(new SearchEngine("DepartmentHierarchy", "Number", "No.", "Code"));
			dlg.Show();
			TextBox box = (TextBox)dlg.Controls["SearchTextBox"];
			DataGridView grid = (DataGridView)dlg.Controls["m_gridView"];
			Assert.Equal(3, grid.Rows.Count);

			box.Text = "sal";
			// Matching ignores case: sal finds Sales and Salaries.
			Assert.Equal(2, grid.Rows.Count);
			Key(box, Keys.Down);
			// Down moves from row 0, Sales, to row 1, Salaries.
			Assert.Equal(1, grid.CurrentRow.Index);
			((Button)dlg.Controls["OkBtn"]).PerformClick();
			Assert.Equal(salaries, dlg.m_SearchResult[0].m_Guid);
			Assert.Equal("11", dlg.m_SearchResult[0].m_Code);
			// OK fills m_SearchResult and disposes the dialog.
			Assert.True(dlg.IsDisposed);

			dlg = new SearchResultForm(new SearchEngine("DepartmentHierarchy", "Number", "No.", "Code"));
			dlg.Show();
			box = (TextBox)dlg.Controls["SearchTextBox"];
			grid = (DataGridView)dlg.Controls["m_gridView"];
			box.Text = "Sales nort";
			box.SelectionStart = box.Text.Length;
			// A key typed while a button has the focus goes to the text box, once
			Button ok = (Button)dlg.Controls["OkBtn"];
			ok.Focus();
			Application.DoEvents();
			// The h sent while the OK button has the focus lands once, at the end of the search
			// text.
			Api.SendMessage((int)ok.Handle, 0x0102, 'h', 0);
			Assert.Equal("Sales north", box.Text);
			Assert.Equal(0, grid.Rows.Count);
			int opened = DepartmentCard.s_Opened;
			Key(dlg, Keys.F2);
			// F2 opens the registered card once with the typed text; the card saves Sales north,
			// and the grid re-runs the search and finds it.
			Assert.Equal(opened + 1, DepartmentCard.s_Opened);
			Assert.Equal(1, grid.Rows.Count);
			Key(box, Keys.Enter);
			Assert.Equal("Sales north", dlg.m_SearchResult[0].m_Name);
		}

		[Fact]
		public void FormsFilledByHandReturnTheirRows()
		{
			m_Server.Connect();
			Guid sales = Department("Sales", "Ventes", "10");
			Department("Stores", "", "20");
			SearchEngine en = new SearchEngine("DepartmentHierarchy", "Name, Number", "Name, No.", "Code");
			DataSet ds = new DataSet();
			ds.Tables.Add(en.Search(false));
			DataRow first = ds.Tables[0].Rows[0];
			// From a data table, with no engine, and from an engine listing Name before the extra
			// field, the last two filled by prepareDatagrid; with no engine, typed text searches nothing
			SearchResultForm byTable = new SearchResultForm(ds.Tables[0]);
			// With no engine, this text filters nothing, so both rows stay.
			byTable.setText("Sal");
			SearchResultForm byHand = new SearchResultForm();
			byHand.prepareDatagrid(ds);
			SearchResultForm byEngine = new SearchResultForm(en);
			byEngine.prepareDatagrid(ds);
			// The engine's Number column is filled from the data set.
			Assert.Equal(first["Number"], ((DataGridView)byEngine.Controls["m_gridView"]).Rows[0].Cells["Number"].Value);
			foreach (SearchResultForm dlg in new[] { byTable, byHand, byEngine })
			{
				dlg.Show();
				Application.DoEvents();
				Assert.Equal(2, ((DataGridView)dlg.Controls["m_gridView"]).Rows.Count);
				((Button)dlg.Controls["OkBtn"]).PerformClick();
				Assert.Equal(sales, dlg.m_SearchResult[0].m_Guid);
				// The result holds the very DataRow of the given table, not a copy.
				Assert.Same(first, dlg.m_SearchResult[0].m_DataRow);
				Assert.True(dlg.IsDisposed);
			}
		}

		[Fact]
		public void AddNewOfAnAccountingCardNeedsTheInsertRight()
		{
			m_Server.Connect();
			// The Store table is created here because the Store card's search reads it.
			Tests.DataAccess.OrganisationTreeTests.Exec("CREATE TABLE Store (GUID uniqueidentifier NOT NULL PRIMARY KEY, Number int NULL, Name nvarchar(100) NOT NULL, LatinName nvarchar(100) NULL, Code varchar(50) NULL)");
			SearchResultForm.m_StoreCard = typeof(DepartmentCard);
			Security.SecOfFunc right = new Security.SecOfFunc();
			Security.m_SecOfFuncs = new Hashtable();
			// The right starts with m_Insert false, so the first Add New opens no card.
			Security.m_SecOfFuncs[Permission.CardPermissionGUID.StoreCard] = right;
			try
			{
				int opened = DepartmentCard.s_Opened;
				SearchResultForm dlg = Open("Store");
				((Button)dlg.Controls["AddNewBtn"]).PerformClick();
				Assert.Equal(opened, DepartmentCard.s_Opened);
				right.m_Insert = true;
				((Button)dlg.Controls["AddNewBtn"]).PerformClick();
				Assert.Equal(opened + 1, DepartmentCard.s_Opened);
				dlg.Close();
			}
			finally
			{
				// Resets the static rights so other tests run without them.
				Security.m_SecOfFuncs = null;
			}
		}

		[Fact]
		public void DimensionsAreKeptPerUser()
		{
			m_Server.Connect();
			SearchResultForm dlg = Open("DepartmentHierarchy");
			int width = dlg.Width;
			dlg.Width = width + 100;
			((DataGridView)dlg.Controls["m_gridView"]).Columns["Code"].Width = 150;
			dlg.Close();
			dlg = Open("DepartmentHierarchy");
			// The width and column widths saved on close come back for the same user.
			Assert.Equal(width + 100, dlg.Width);
			Assert.Equal(150, ((DataGridView)dlg.Controls["m_gridView"]).Columns["Code"].Width);
			dlg.Close();

			BaseClass.UserInfo other = new BaseClass.UserInfo();
			other.m_Guid = Guid.NewGuid();
			BaseClass.SetCurrentUserInfo(other);
			dlg = Open("DepartmentHierarchy");
			// A different user gets the default width, not the first user's.
			Assert.Equal(width, dlg.Width);
			dlg.Width = width + 50;
			dlg.Close();

			// With a cache loaded by the host, the sizes go there and not to the database
			CashingData.m_Dimensions = DbTools.GetTableSchema("Dimensions");
			try
			{
				dlg = Open("DepartmentHierarchy");
				// With the cache set, the width stored for this user in the database (width + 50)
				// is not read.
				Assert.Equal(width, dlg.Width);
				dlg.Width = width + 20;
				dlg.Close();
				Assert.Equal(width + 20, OpenedWidth());
				// width, height and the columns Name, GUID, Code, Number
				Assert.Equal(6, CashingData.m_Dimensions.Rows.Count);
			}
			finally
			{
				CashingData.m_Dimensions = null;
			}
			// Once the cache is cleared, the value saved before it, width + 50, comes back, so the
			// cached writes never reached the database.
			Assert.Equal(width + 50, OpenedWidth());
		}

		private static int OpenedWidth()
		{
			SearchResultForm dlg = Open("DepartmentHierarchy");
			int width = dlg.Width;
			dlg.Close();
			return width;
		}

		[Fact]
		public void GridEditorResolvesTheTypedText()
		{
			m_Server.Connect();
			Guid sales = Department("Sales", "Ventes", "10");
			Guid stores = Department("Stores", "", "20");
			SearchEditGrid item = new SearchEditGrid();
			item.TableName = "DepartmentHierarchy";
			item.Fields = "Number";
			item.OrderByCmd = "Code";
			TextEdit edit = new TextEdit();
			edit.Properties = item;
			TextBox other = new TextBox();
			Form f = new Form();
			f.Controls.Add(edit);
			f.Controls.Add(other);
			f.Show();
			try
			{
				edit.Text = "ale";
				Key(edit, Keys.Enter);
				Assert.Equal(sales, item.GUID);
				// Enter resolves ale to its one match and shows that match's name.
				Assert.Equal("Sales", edit.Text);

				edit.Text = "";
				Key(edit, Keys.F3);
				// F3 with empty text keeps the earlier Guid.
				Assert.Equal(sales, item.GUID);

				// Escape leaves the text unresolved when the editor is left, else leaving resolves it
				edit.Focus();
				edit.Text = "tor";
				Key(edit, Keys.Escape);
				other.Focus();
				Assert.Equal("tor", edit.Text);
				Assert.Equal(sales, item.GUID);
				edit.Focus();
				other.Focus();
				// Leaving without Escape resolves tor to Stores.
				Assert.Equal(stores, item.GUID);
				Assert.Equal("Stores", item.Text);

				// Text typed after Enter resolved the earlier text is looked up on leaving
				edit.Focus();
				edit.Text = "ale";
				Key(edit, Keys.Enter);
				edit.Text = "tor";
				other.Focus();
				Assert.Equal(stores, item.GUID);
				Assert.Equal("Stores", edit.Text);
			}
			finally
			{
				f.Close();
			}
		}

		[Fact]
		public void GridEditorNamesAndNoMatch()
		{
			m_Server.Connect();
			Department("Sales", "Ventes", "10");
			Guid stores = Department("Stores", "", "20");
			// With false the editor shows LatinName, so Sal resolved by Down shows Ventes; Stores,
			// which has no latin name, shows its Name.
			SearchEditGrid item = new SearchEditGrid(false);
			item.TableName = "DepartmentHierarchy";
			item.Fields = "";
			TextEdit edit = new TextEdit();
			edit.Properties = item;
			edit.CreateControl();
			edit.Text = "Sal";
			Key(edit, Keys.Down);
			Assert.Equal("Ventes", edit.Text);
			edit.Text = "20";
			// The code 20 is matched too, and Tab resolves it.
			Key(edit, Keys.Tab);
			Assert.Equal(stores, item.GUID);
			Assert.Equal("Stores", edit.Text);

			edit.Text = "Purchases";
			Key(edit, Keys.Return);
			Assert.Equal(Guid.Empty, item.GUID);
			// No match clears both the Guid and the text.
			Assert.Equal("", edit.Text);
			edit.Dispose();
		}
	}
}
