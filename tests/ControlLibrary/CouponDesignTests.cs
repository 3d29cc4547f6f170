/*
 * Exercises CouponDesign as a whole window against the database fixture: a new design, a stored
 * design reopened, saving and save-as, the save question on closing, and a disghnclass layout
 * handed in and returned by show. StoreDesign writes a 300 x 200 design with four items and one
 * table column through AttendanceParamData, and Open builds the designer from the stored page
 * size. The tests change the design through its controls, save, and read the rows back through
 * AttendanceParamData. WhenModal answers a dialog or message box from a timer while the modal call
 * blocks the test, so it must be set up before that call.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ControlLibrary;
using DataAccess;
using Xunit;

namespace Tests.ControlLibrary
{
	/// <summary>
	/// The coupon designer on a shown window: opening a new, a stored and a handed-in layout,
	/// saving, saving as and the question on closing.
	/// </summary>
	[Collection("Database")]
	public class CouponDesignTests
	{
		private readonly SqlServerFixture m_Server;

		public CouponDesignTests(SqlServerFixture server)
		{
			m_Server = server;
		}

		private static T Get<T>(object form, string field)
		{
			// Reads a private or public instance field by name and casts it to T.
			return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);
		}

		private static ArrayList Fields()
		{
			ArrayList fields = new ArrayList();
			// The two host fields, in the order a new design's field list must show them.
			fields.Add(new datafelde("Employee code", "EmpCode"));
			fields.Add(new datafelde("Employee name", "EmpName"));
			return fields;
		}

		private static ArrayList Tables()
		{
			datasubtable t = new datasubtable();
			t.Name = "Hours";
			return new ArrayList(new object[] { t });
		}

		private static CouponDataRow Row(Guid design, int type, string value, int y)
		{
			// A row with shared defaults: x 10, the given y, 150 x 40, Tahoma 8 on white. Type and
			// value set the kind of item.
			CouponDataRow r = new CouponDataRow();
			r.GUID = Guid.NewGuid();
			r.Parent_GUID = design;
			r.Type = type;
			r.X = 10; r.Y = y; r.W = 150; r.H = 40;
			r.FontName = "Tahoma"; r.FontSiza = 8;
			r.BackColor = Color.White.ToArgb();
			r.StrValue = value;
			return r;
		}

		/// <summary>
		/// A stored design of 300 x 200 with a text, a picture, a Code 128 barcode and a table of
		/// one column.
		/// </summary>
		private static Guid StoreDesign()
		{
			AttendanceParamData.CouponNode node = new AttendanceParamData.CouponNode();
			node.Name = "Badge";
			// Insertnewdesign fills in guidNode, the key every detail row is stored under.
			AttendanceParamData.Insertnewdesign(node);
			Guid g = node.guidNode;
			AttendanceParamData.updatDesigndetail(300, 200, g);
			// Items are stacked at y 5, 50, 95 and 140, so ordering the pictures by Top puts the
			// logo before the barcode.
			AttendanceParamData.Insertnewdesigndetail(Row(g, 1, "Hello", 5));
			CouponDataRow picture = Row(g, 2, "logo.png", 50);
			using(Bitmap b = new Bitmap(8, 8))
			using(MemoryStream ms = new MemoryStream())
			{
				// An 8 x 8 PNG is stored as the picture's bytes; the reopened picture must show an
				// 8 x 8 image.
				b.Save(ms, ImageFormat.Png);
				picture.image = ms.ToArray();
			}
			AttendanceParamData.Insertnewdesigndetail(picture);
			CouponDataRow barcode = Row(g, 8, "12345", 95);
			// Type 8, with the encoder name kept in FontName, the field the designer stores it in.
			barcode.FontName = "Code 128";
			barcode.ValueFormat = "RotateNoneFlipNone";
			AttendanceParamData.Insertnewdesigndetail(barcode);
			CouponDataRow table = Row(g, 6, "Hours", 140);
			AttendanceParamData.Insertnewdesigndetail(table);
			// The column row is parented to the table row's GUID and stored with the column
			// insert, not the detail insert.
			CouponDataRow col = Row(table.GUID, 0, "Day", 0);
			AttendanceParamData.InsertnewColDesigndetail(col);
			return g;
		}

		private static CouponDesign Open(Guid g)
		{
			// The page size comes from the stored design, so a saved width change shows when the
			// design is reopened.
			AttendanceParamData.CouponNode node = AttendanceParamData.GetDesign(g);
			CouponDesign f = new CouponDesign(g, node.PageWidth, node.PageHeight, Fields(), Tables());
			f.Show();
			Application.DoEvents();
			return f;
		}

		private static Label TextItem(CouponDesign f)
		{
			return Get<Panel>(f, "pagePanel").Controls.OfType<Label>().Single();
		}

		/// <summary>
		/// Runs act once the next modal loop is running (a dialog or a message box). A modal window
		/// act did not close (a handler not wired) is closed 5 s later, so the test fails, not hangs.
		/// </summary>
		private static void WhenModal(Action act)
		{
			// The timer starts now and fires 200 ms later, inside the modal loop of the call the
			// test makes next.
			Timer t = new Timer();
			t.Interval = 200;
			t.Tick += delegate
			{
				// Stopped at once so act runs only once.
				t.Stop();
				// Taken before act, so the watchdog closes only windows that were modal when act
				// began.
				Form[] modal = Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToArray();
				act();
				Timer w = new Timer();
				w.Interval = 5000;
				// Any of those still visible 5 s later is closed, which ends the blocked call.
				w.Tick += delegate { w.Stop(); foreach(Form m in modal) if(m.Visible) m.Close(); };
				w.Start();
			};
			t.Start();
		}

		private static Form OpenForm(string typeName)
		{
			// The first open form with that type name; First throws if none is open.
			return Application.OpenForms.Cast<Form>().First(x => x.GetType().Name == typeName);
		}

		private static void Click(object form, string button)
		{
			Get<Button>(form, button).PerformClick();
		}

		[Fact]
		public void NewDesignListsTheHostsFieldsAndTablesOnAnEmptyPage()
		{
			m_Server.Connect();
			// Built directly rather than through Open, with an empty guid for a design not yet
			// stored.
			using(CouponDesign f = new CouponDesign(Guid.Empty, 400, 250, Fields(), Tables()))
			{
				f.Show();
				Application.DoEvents();
				Assert.Equal(new Size(400, 250), Get<Panel>(f, "pagePanel").Size);
				Assert.Empty(Get<Panel>(f, "pagePanel").Controls);
				Assert.Equal(new[] { "Employee code", "Employee name" }, Get<ListView>(f, "fieldsListView").Items.Cast<ListViewItem>().Select(i => i.Text));
				Assert.Equal("Hours", Get<ListView>(f, "tablesListView").Items[0].Text);
				// The item list has 10 entries, and MSI is the encoder selected at the start.
				Assert.Equal(10, Get<ListBox>(f, "itemsListBox").Items.Count);
				Assert.Equal("MSI", Get<ComboBox>(f, "cbEncodeType").SelectedItem);
			}
		}

		[Fact]
		public void StoredDesignOpensWithItsItemsAndSavedChangesComeBack()
		{
			m_Server.Connect();
			Guid g = StoreDesign();
			using(CouponDesign f = Open(g))
			{
				Panel page = Get<Panel>(f, "pagePanel");
				Assert.Equal(new Size(300, 200), page.Size);
				Assert.Equal("Hello", TextItem(f).Text);
				PictureBox[] pictures = page.Controls.OfType<PictureBox>().OrderBy(p => p.Top).ToArray();
				Assert.Equal(new Size(8, 8), pictures[0].Image.Size);
				// The barcode's image fills its stored 150 x 40 size, and the table becomes a
				// single grid.
				Assert.Equal(new Size(150, 40), pictures[1].Image.Size);
				Assert.Single(page.Controls.OfType<DataGridView>());

				TextItem(f).Location = new Point(40, 12);
				TextBox width = Get<TextBox>(f, "pageWidthBox");
				width.Text = "320";
				// Enter applies the new width of 320 before saving.
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(width, new object[] { new KeyEventArgs(Keys.Return) });
				Click(f, "saveButton");
			}
			// The width is read back after the window is disposed; a second open must show the
			// moved text and all four items.
			Assert.Equal(320, AttendanceParamData.GetDesign(g).PageWidth);
			using(CouponDesign f = Open(g))
			{
				Assert.Equal(new Point(40, 12), TextItem(f).Location);
				Assert.Equal(4, Get<Panel>(f, "pagePanel").Controls.Count);
			}
			// The table's column row, Day, is still stored under the table row after the save.
			Assert.Equal("Day", ((CouponDataRow)AttendanceParamData.GetCouponColDetails(AttendanceParamData.GetCouponDetails(g).Cast<CouponObjectData>().Single(o => o.CouD.Type == 6).CouD.GUID)[0]).StrValue);
		}

		[Fact]
		public void DeletingAnItemTwiceThenSavingKeepsTheOtherItems()
		{
			m_Server.Connect();
			Guid g = StoreDesign();
			using(CouponDesign f = Open(g))
			{
				Label text = TextItem(f);
				CouponDesignEditingTests.Click(text, 5, 5);
				Click(f, "deleteButton");
				// The second press comes with nothing left selected; the save must still keep the
				// other three items.
				Click(f, "deleteButton");
				Click(f, "saveButton");
			}
			using(CouponDesign f = Open(g))
				Assert.Equal(3, Get<Panel>(f, "pagePanel").Controls.Count);
		}

		[Fact]
		public void ToolbarDeleteRemovesTheSelectedPictures()
		{
			m_Server.Connect();
			Guid g = StoreDesign();
			using(CouponDesign f = Open(g))
			{
				Panel page = Get<Panel>(f, "pagePanel");
				// The topmost picture, the stored logo at y 50, is selected and deleted.
				CouponDesignEditingTests.Click(page.Controls.OfType<PictureBox>().OrderBy(p => p.Top).First(), 5, 5);
				Click(f, "deleteButton");
				// A band drawn over the barcode alone.
				CouponDesignEditingTests.Raise(page, "MouseDown", CouponDesignEditingTests.Mouse(1, 92));
				foreach(string e in new[] { "MouseMove", "MouseClick", "MouseUp" })
					CouponDesignEditingTests.Raise(page, e, CouponDesignEditingTests.Mouse(200, 100));
				Click(f, "deleteButton");
				Assert.Empty(page.Controls.OfType<PictureBox>());
				Click(f, "saveButton");
			}
			// Only the text row (type 1) and the table row (type 6) remain stored.
			Assert.Equal(new[] { 1, 6 }, AttendanceParamData.GetCouponDetails(g).Cast<CouponObjectData>().Select(o => o.CouD.Type).OrderBy(t => t));
		}

		/// <summary>
		/// The stored barcode (Code 128, no text under the bars) is clicked after a new barcode
		/// has set the barcode controls to their defaults; the stored table shows a frame.
		/// </summary>
		[Fact]
		public void SaveStoresTheSettingsEachItemShows()
		{
			m_Server.Connect();
			Guid g = StoreDesign();
			using(CouponDesign f = Open(g))
			{
				PictureBox barcode = Get<Panel>(f, "pagePanel").Controls.OfType<PictureBox>().OrderBy(p => p.Top).Last();
				// A new barcode dropped first sets the barcode controls to their defaults.
				// Clicking the stored barcode must then show Code 128 with chkGenerateLabel
				// unchecked.
				CouponDesignEditingTests.DropItem(f, 2, new Point(60, 170));
				CouponDesignEditingTests.Click(barcode, 5, 5);
				Assert.Equal("Code 128", Get<ComboBox>(f, "cbEncodeType").SelectedItem);
				Assert.False(Get<CheckBox>(f, "chkGenerateLabel").Checked);
				Assert.Equal(BorderStyle.FixedSingle, Get<Panel>(f, "pagePanel").Controls.OfType<DataGridView>().Single().BorderStyle);
				Click(f, "saveButton");
			}
			CouponDataRow[] rows = AttendanceParamData.GetCouponDetails(g).Cast<CouponObjectData>().Select(o => o.CouD).ToArray();
			CouponDataRow stored = rows.Single(r => r.StrValue == "12345");
			// The saved barcode keeps Code 128 and ValueType 0, and the table stores 1 for each of
			// its four borders, matching its single-line frame.
			Assert.Equal(new object[] { "Code 128", 0 }, new object[] { stored.FontName, stored.ValueType });
			CouponDataRow table = rows.Single(r => r.Type == 6);
			Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { table.BorderTop, table.BorderLeft, table.BorderRight, table.BorderBottom });
		}

		[Fact]
		public void SaveAsStoresACopyUnderTheNameGivenAndLogsIt()
		{
			m_Server.Connect();
			Guid g = StoreDesign();
			using(CouponDesign f = Open(g))
			{
				// Set up before the click, since saveAsButton blocks in the name dialog.
				WhenModal(delegate
				{
					Form dlg = OpenForm("NewDesign");
					Get<TextBox>(dlg, "NameBox").Text = "Badge copy";
					Click(dlg, "OkBtn");
				});
				Click(f, "saveAsButton");
				// Save-as switches the window to the new copy, and both designs keep their 4
				// detail rows.
				Assert.NotEqual(g, f.designguid);
				Assert.Equal("Badge copy", AttendanceParamData.GetDesign(f.designguid).Name);
				Assert.Equal(4, AttendanceParamData.GetCouponDetails(f.designguid).Count);
				Assert.Equal(4, AttendanceParamData.GetCouponDetails(g).Count);

				// Cancel in the name dialog stores nothing.
				Guid copy = f.designguid;
				// Cancel leaves designguid on the copy.
				WhenModal(delegate { Click(OpenForm("NewDesign"), "CancelBtn"); });
				Click(f, "saveAsButton");
				Assert.Equal(copy, f.designguid);
			}
			// Read after the window is disposed, on the connection BaseClass hands out.
			SqlCommand log = new SqlCommand("SELECT COUNT(*) FROM LogFile WHERE ScreenID = 71", (SqlConnection)BaseClass.GetConnection());
			Assert.Equal(2, Convert.ToInt32(log.ExecuteScalar()));
		}

		[Fact]
		public void ClosingWithADroppedItemAsksAndYesSavesIt()
		{
			m_Server.Connect();
			Guid g = StoreDesign();
			CouponDesign f = Open(g);
			ListBox items = Get<ListBox>(f, "itemsListBox");
			items.SelectedIndex = 1;
			// The drop handler is called directly, with the draggingItem flag set and item 1
			// selected, which leaves an unsaved change.
			typeof(CouponDesign).GetField("draggingItem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, true);
			Point at = Get<Panel>(f, "pagePanel").PointToScreen(new Point(60, 170));
			typeof(CouponDesign).GetMethod("pagePanel_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(f, new object[] { f, new DragEventArgs(new DataObject(items), 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.All) });
			string asked = null;
			// Answers the save question with the button whose text contains Yes.
			WhenModal(delegate
			{
				Form box = OpenForm("MessageBoxForm");
				asked = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
				box.Controls.OfType<Button>().First(b => b.Text.Contains("Yes")).PerformClick();
			});
			f.Close();
			Assert.Equal("Do you want to save changes??", asked);
			// Yes saved the dropped item: the four stored rows plus one.
			Assert.Equal(5, AttendanceParamData.GetCouponDetails(g).Count);
		}

		[Fact]
		public void LayoutHandedInComesBackOnOkAndNullOnCancel()
		{
			m_Server.Connect();
			foreach(string button in new[] { "saveAsButton", "saveButton" })
			{
				// A fresh layout for each pass. Save-as must hand it back, while save makes show
				// return null.
				disghnclass layout = new disghnclass();
				layout.Avfield = Fields();
				layout.Avgrid = Tables();
				layout.Pagewidth = 350;
				layout.Pagehieght = 180;
				// A single text node, the one TextItem finds.
				layout.Obdesign.AddNode(new CouponObjectData(null, Row(Guid.Empty, 1, "Name", 5)));
				CouponDesign f = new CouponDesign(layout);
				// show blocks in a modal loop, so the move and the button click run from the
				// timer.
				WhenModal(delegate
				{
					TextItem(f).Location = new Point(70, 30);
					Click(f, button);
				});
				// show returns the edited layout or null.
				disghnclass back = f.show();
				if(button == "saveButton")
				{
					Assert.Null(back);
					continue;
				}
				Assert.Equal(350, back.Pagewidth);
				// The returned node carries the moved position (70, 30) and the text.
				Assert.Equal(new Point(70, 30), new Point(back.Obdesign[0].CouD.X, back.Obdesign[0].CouD.Y));
				Assert.Equal("Name", back.Obdesign[0].CouD.StrValue);
			}
		}

		[Fact]
		public void LayoutHandedInComesBackWhenAPageSizeBoxHoldsNoNumber()
		{
			m_Server.Connect();
			disghnclass layout = new disghnclass();
			layout.Avfield = Fields();
			layout.Avgrid = Tables();
			layout.Pagewidth = 350;
			layout.Pagehieght = 180;
			layout.Obdesign.AddNode(new CouponObjectData(null, Row(Guid.Empty, 1, "Name", 5)));
			CouponDesign f = new CouponDesign(layout);
			Exception thrown = null;
			WhenModal(delegate
			{
				// The width box is emptied. Save-as must not throw and must hand back the size
				// given in, 350 x 180.
				Get<TextBox>(f, "pageWidthBox").Text = "";
				try { Click(f, "saveAsButton"); }
				catch(Exception e) { thrown = e; f.Close(); }
			});
			disghnclass back = f.show();
			Assert.Null(thrown);
			Assert.Equal(new Size(350, 180), new Size(back.Pagewidth, back.Pagehieght));
		}
	}
}
