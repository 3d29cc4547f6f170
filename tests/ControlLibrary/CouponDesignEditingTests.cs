/*
 * Drives a shown CouponDesign window through its own event handlers, using reflection to reach
 * private fields, raise protected On… methods and call handlers that no control raises on a new
 * design. New builds a 400 x 250 design with one host field and two tables. DropItem, DropTable
 * and Drop put items on the page as a drag from a list would. TwoSelected, TwoBarcodes and Band
 * give items fixed bounds and select them with a rubber band, and the tests then act on that
 * selection. Shown and OnDialog run an action that opens a modal window and answer that window
 * from a WinForms timer, which keeps ticking inside the window's message loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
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
	/// The coupon designer's editing jobs on a new design of its own, through the handlers its
	/// controls raise: adding, selecting, moving and sizing, the align tools, style, barcodes,
	/// table columns and the page.
	/// </summary>
	[Collection("Database")]
	public class CouponDesignEditingTests
	{
		/// <summary>
		/// Finds both private and public instance members, so the designer's fields and handlers
		/// and the controls' protected methods are reached alike.
		/// </summary>
		private const BindingFlags All = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
		private readonly SqlServerFixture m_Server;

		public CouponDesignEditingTests(SqlServerFixture server)
		{
			m_Server = server;
		}

		/// <summary>
		/// Throws if no field has that name or if its value is not a T.
		/// </summary>
		private static T Get<T>(object o, string field)
		{
			return (T)o.GetType().GetField(field, All).GetValue(o);
		}

		private static void Set(object o, string field, object value)
		{
			o.GetType().GetField(field, All).SetValue(o, value);
		}

		/// <summary>
		/// Raises a control's event as the control itself does, e.g. Raise(b, "MouseDown", args).
		/// </summary>
		internal static void Raise(Control c, string name, EventArgs e)
		{
			// Calls the protected On<name> method, so every handler wired to that event runs as if
			// the control raised it. Example: Raise(b, "MouseDown", args) invokes
			// b.OnMouseDown(args).
			c.GetType().GetMethod("On" + name, All).Invoke(c, new object[] { e });
		}

		internal static MouseEventArgs Mouse(int x, int y)
		{
			// Left button, one click, no wheel delta, at control coordinates x and y.
			return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
		}

		internal static void Click(Control c, int x, int y)
		{
			// Events come in the order of a real click: down, click, mouse click, up. Handlers
			// that track a press from MouseDown to MouseUp therefore see a whole press.
			Raise(c, "MouseDown", Mouse(x, y));
			Raise(c, "Click", Mouse(x, y));
			Raise(c, "MouseClick", Mouse(x, y));
			Raise(c, "MouseUp", Mouse(x, y));
		}

		private static bool Key(CouponDesign f, Keys k)
		{
			// An empty message is enough here, since only the key data is passed on; the result is
			// true when the designer handled the key.
			Message m = new Message();
			return (bool)typeof(CouponDesign).GetMethod("ProcessCmdKey", All).Invoke(f, new object[] { m, k });
		}

		/// <summary>
		/// Types text into one of the designer's boxes and presses Enter.
		/// </summary>
		private static void Type(CouponDesign f, string box, string text)
		{
			TextBox t = Get<TextBox>(f, box);
			t.Text = text;
			// The tests rely on this KeyDown with Enter to make the designer apply the box's text.
			Raise(t, "KeyDown", new KeyEventArgs(Keys.Return));
		}

		private static CouponDesign New()
		{
			// One host field, Employee code with field name EmpCode, which the field drop test
			// expects back.
			ArrayList fields = new ArrayList(new object[] { new datafelde("Employee code", "EmpCode") });
			ArrayList tables = new ArrayList();
			foreach(string name in new[] { "Hours", "Days" })
			{
				datasubtable t = new datasubtable();
				t.Name = name;
				tables.Add(t);
			}
			// An empty guid stands for a design not yet stored. The 400 x 250 page holds the
			// band's end point (390, 240) in Band.
			CouponDesign f = new CouponDesign(Guid.Empty, 400, 250, fields, tables);
			f.Show();
			// Lets the shown window handle its pending messages before the tests raise events on
			// it.
			Application.DoEvents();
			return f;
		}

		private static Panel Page(CouponDesign f)
		{
			return Get<Panel>(f, "pagePanel");
		}

		/// <summary>
		/// Drops what is selected in a list (flag: draggingItem items, draggingField fields, draggingTable tables) at a
		/// point of the page, as the drag started on that list does; returns the controls it added.
		/// </summary>
		private static Control[] Drop(CouponDesign f, string flag, Point at)
		{
			// A snapshot of the page's children, so that only the controls this drop adds are
			// returned.
			Control[] before = Page(f).Controls.Cast<Control>().ToArray();
			// Exactly one drag flag is set true and the other two false, so the drop handler takes
			// its source from the list that flag names.
			foreach(string d in new[] { "draggingField", "draggingTable", "draggingItem" })
				Set(f, d, d == flag);
			// Drag events carry screen coordinates, so the page point is converted first.
			Point s = Page(f).PointToScreen(at);
			Raise(Page(f), "DragDrop", new DragEventArgs(new DataObject("x"), 0, s.X, s.Y, DragDropEffects.All, DragDropEffects.All));
			// Except keeps the controls that were not on the page before. A drop that adds two
			// controls, a field's value and its caption, returns both.
			return Page(f).Controls.Cast<Control>().Except(before).ToArray();
		}

		internal static Control[] DropItem(CouponDesign f, int item, Point at)
		{
			ListBox items = Get<ListBox>(f, "itemsListBox");
			// Clearing first leaves the index chosen as the list's only selection.
			items.ClearSelected();
			items.SelectedIndex = item;
			return Drop(f, "draggingItem", at);
		}

		private static Control DropTable(CouponDesign f, int table = 0)
		{
			// The tables list is on tabPage2, which is made the current tab before an entry is
			// selected.
			Get<TabControl>(f, "tabControl1").SelectedTab = Get<TabPage>(f, "tabPage2");
			Get<ListView>(f, "tablesListView").Items[table].Selected = true;
			// A table drop at (60, 150) must add exactly one control, or Assert.Single fails the
			// test.
			return Assert.Single(Drop(f, "draggingTable", new Point(60, 150)));
		}

		private static CouponDataRow Row(CouponDesign f, Control c)
		{
			// GetDataFromObject returns the CouponDataRow the designer keeps for a page control;
			// the tests check type, field name and style there.
			return (CouponDataRow)typeof(CouponDesign).GetMethod("GetDataFromObject", All).Invoke(f, new object[] { c });
		}

		/// <summary>
		/// Runs act; a message box it shows is read and closed. Returns the message, null for none.
		/// </summary>
		private static string Shown(Action act)
		{
			string text = null;
			// A WinForms timer ticks on the UI thread and keeps ticking inside the modal loop a
			// message box runs. The tick can therefore read and close the box while act is still
			// blocked.
			Timer t = new Timer();
			t.Interval = 100;
			t.Tick += delegate
			{
				// The box is found by its type name. Until one is open, the tick does nothing and
				// looks again 100 ms later.
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "MessageBoxForm");
				if(box == null)
					return;
				// msgbox_text is read before the first button is pressed to close the box. If act
				// shows several boxes, text keeps the last one read.
				text = (string)box.GetType().GetField("msgbox_text", All).GetValue(box);
				box.Controls.OfType<Button>().First().PerformClick();
			};
			t.Start();
			act();
			// Polling stops once act returns; null means no box was seen.
			t.Stop();
			return text;
		}

		/// <summary>
		/// Runs open; once the dialog it opens is shown, act gets that window. A dialog act leaves
		/// open is closed 3 s later, so a test fails instead of hanging.
		/// </summary>
		private static void OnDialog(Action<Form> act, Action open)
		{
			Exception failed = null;
			Timer t = new Timer();
			t.Interval = 200;
			t.Tick += delegate
			{
				// The last open modal form is taken to be the dialog that open has just shown.
				Form d = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
				if(d == null)
					return;
				// The timer is stopped before act, so the dialog is handled once; a further dialog
				// is not answered.
				t.Stop();
				// An exception thrown in a tick would surface inside the dialog's message loop. It
				// is kept instead and thrown after open returns.
				try { act(d); } catch(Exception e) { failed = e; }
				Timer w = new Timer();
				w.Interval = 3000;
				// Watchdog: if act did not close the dialog, it is closed 3 s later, so open
				// returns and the test ends.
				w.Tick += delegate { w.Stop(); if(d.Visible) d.Close(); };
				w.Start();
			};
			t.Start();
			open();
			t.Stop();
			if(failed != null)
				throw failed;
		}

		private static IEnumerable<Control> Under(Control c)
		{
			// Walks depth first, each control before its children, so buttons nested in a dialog's
			// panels are found too.
			return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Under(x)));
		}

		private static void Press(Form d, string text)
		{
			// Takes the first button anywhere in d whose text matches exactly; First throws if
			// there is none.
			Under(d).OfType<Button>().First(b => b.Text == text).PerformClick();
		}

		[Fact]
		public void EachItemFieldAndTableDropsOntoThePage()
		{
			m_Server.Connect();
			using(CouponDesign f = New())
			{
				// Item 1 adds a single label whose row has Type 1.
				Control[] text = DropItem(f, 1, new Point(60, 60));
				Assert.Equal(1, Row(f, Assert.IsType<Label>(Assert.Single(text))).Type);
				// The second text is dropped 20 px right of and 40 px below the first, (80, 100)
				// against (60, 60), and lands offset by the same (20, 40).
				Assert.Equal(new Point(20, 40), DropItem(f, 1, new Point(80, 100))[0].Location - new Size(text[0].Location));
				// Items 4 to 9 each add two controls. The first carries the list entry's field
				// name, and the second shows the entry's text.
				foreach(int i in new[] { 4, 5, 6, 7, 8, 9 })
				{
					Control[] pair = DropItem(f, i, new Point(60, 60));
					Assert.Equal(((FieldItem)Get<ListBox>(f, "itemsListBox").Items[i]).m_FieldName, Row(f, pair[0]).FieldName);
					Assert.Equal(Get<ListBox>(f, "itemsListBox").Items[i].ToString(), pair[1].Text);
				}
				// Dropping items 2 and 3 must show no message box.
				string message = Shown(delegate
				{
					PictureBox bars = (PictureBox)Assert.Single(DropItem(f, 2, new Point(60, 60)));
					// Item 2 gives a picture whose bars image is 120 x 30; item 3 gives a control
					// of 150 x 50.
					Assert.Equal(new Size(120, 30), bars.Image.Size);
					Assert.Equal(new Size(150, 50), Assert.Single(DropItem(f, 3, new Point(60, 60))).Size);
				});
				Assert.Null(message);

				// A 12 x 8 PNG is written to the temp folder for item 0 to load through its open
				// dialog.
				string file = Path.Combine(Path.GetTempPath(), "coupon-logo.png");
				using(Bitmap b = new Bitmap(12, 8))
					b.Save(file, ImageFormat.Png);
				Control[] picture = null;
				OnDialog(delegate(Form d)
				{
					// The topmost control of exactly the ComboBox type is taken as the file name
					// box. The path is typed there and opened with the Open button.
					Under(d).Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = file;
					Press(d, "Open");
				}, delegate { picture = DropItem(f, 0, new Point(60, 60)); });
				// The file is removed once the dialog has closed and before the picture's size is
				// checked.
				File.Delete(file);
				Assert.Equal(new Size(12, 8), ((PictureBox)Assert.Single(picture)).Image.Size);

				Get<ListView>(f, "fieldsListView").Items[0].Selected = true;
				// A field drop adds two controls, sorted left to right: the value control, whose
				// text ends in "(Value)", then the caption.
				Control[] field = Drop(f, "draggingField", new Point(60, 150)).OrderBy(c => c.Left).ToArray();
				Assert.Equal(new[] { "Employee code(Value)", "Employee code" }, field.Select(c => c.Text));
				Assert.Equal("EmpCode", Row(f, field[0]).FieldName);
				// The caption starts 10 px to the right of the value control's right edge.
				Assert.Equal(field[0].Right + 10, field[1].Left);

				// DropTable(f, 1) takes the second table, so the grid's row holds "Days" as its
				// value.
				Assert.Equal("Days", Row(f, Assert.IsType<DataGridView>(DropTable(f, 1))).StrValue);
			}
		}

		/// <summary>
		/// Two text items at fixed places, A of 100 x 23 and B of 140 x 40, both selected by a
		/// rubber band drawn over the page from its top left corner; A is the first one hit.
		/// </summary>
		private static Label[] TwoSelected(CouponDesign f)
		{
			// Both items are dropped at the same point and then given fixed bounds, so the align
			// tests work on known numbers.
			Label[] ab = { (Label)DropItem(f, 1, new Point(60, 60))[0], (Label)DropItem(f, 1, new Point(60, 60))[0] };
			ab[0].Bounds = new Rectangle(20, 20, 100, 23);
			ab[1].Bounds = new Rectangle(60, 100, 140, 40);
			Band(f);
			// A, at (20, 20), must be the first pick, as selectedfirst confirms.
			Assert.Same(ab[0], Get<object>(f, "selectedfirst"));
			return ab;
		}

		/// <summary>
		/// Draws a rubber band over the whole page from its top left corner, through the points
		/// given (the first item it takes in is the first pick).
		/// </summary>
		private static void Band(CouponDesign f, params Point[] via)
		{
			// The press at (1, 1), near the page's top left corner, starts the band.
			Raise(Page(f), "MouseDown", Mouse(1, 1));
			foreach(Point p in via)
				Raise(Page(f), "MouseMove", Mouse(p.X, p.Y));
			// (390, 240) lies inside New's 400 x 250 page, so the band covers nearly all of it.
			Raise(Page(f), "MouseMove", Mouse(390, 240));
			// MouseClick comes before MouseUp here, the same order Click uses.
			Raise(Page(f), "MouseClick", Mouse(390, 240));
			Raise(Page(f), "MouseUp", Mouse(390, 240));
		}

		/// <summary>
		/// Runs one of the designer's handlers as its control would, for those no control on a new
		/// design raises (or raises only while disabled).
		/// </summary>
		private static void Call(CouponDesign f, string handler, object sender, EventArgs e)
		{
			// Handlers take (sender, e). The tests pass a null sender to those they call that way.
			typeof(CouponDesign).GetMethod(handler, All).Invoke(f, new object[] { sender, e });
		}

		private static PictureBox[] TwoBarcodes(CouponDesign f)
		{
			PictureBox[] ab = null;
			// Both barcode drops run inside Shown, so a message box cannot block them; null
			// asserts that none appeared.
			Assert.Null(Shown(() => ab = new[] { (PictureBox)DropItem(f, 2, new Point(60, 60))[0], (PictureBox)DropItem(f, 2, new Point(60, 60))[0] }));
			// Sorting by child index makes ab[0] the barcode the band takes first, as the chain
			// test asserts.
			ab = ab.OrderBy(p => Page(f).Controls.GetChildIndex(p)).ToArray();
			// Both get a new barcode's 120 x 30 size, at the places A and B have in TwoSelected.
			ab[0].Bounds = new Rectangle(20, 20, 120, 30);
			ab[1].Bounds = new Rectangle(60, 100, 120, 30);
			return ab;
		}

		[Fact]
		public void ItemsAreSelectedMovedSizedAndDeleted()
		{
			m_Server.Connect();
			using(CouponDesign f = New())
			{
				Label[] ab = TwoSelected(f);
				ArrayList selected = Get<ArrayList>(f, "selectedlabels");
				// The selection list holds A then B, in pick order.
				Assert.Equal(ab, selected.Cast<Label>());
				// With two items selected, the align buttons are enabled.
				Assert.True(Get<Button>(f, "AlignLeft").Enabled);
				// A page click without a band clears the selection.
				Raise(Page(f), "MouseClick", Mouse(390, 240));
				Assert.Empty(selected);

				Label a = ab[0];
				// (50, 10) is inside A and away from its edges, so the click selects A rather than
				// starting a resize.
				Click(a, 50, 10);
				Assert.Equal(new object[] { a }, selected.ToArray());
				// The X box shows the selected item's left edge, 20.
				Assert.Equal("20", Get<TextBox>(f, "X").Text);
				// A press at (50, 10) and a release at (60, 15) move A by (10, 5), so (20, 20)
				// becomes (30, 25).
				Raise(a, "MouseDown", Mouse(50, 10));
				Raise(a, "MouseMove", Mouse(60, 15));
				Raise(a, "MouseUp", Mouse(60, 15));
				Assert.Equal(new Point(30, 25), a.Location);
				// Hovering at x = 1 on A's left edge and pulling to x = -9 moves that edge 10 px
				// left. x goes from 30 to 20 and the width from 100 to 110, while top and height
				// stay.
				Raise(a, "MouseMove", Mouse(1, 10));
				Raise(a, "MouseDown", Mouse(1, 10));
				Raise(a, "MouseMove", Mouse(-9, 10));
				Raise(a, "MouseUp", Mouse(-9, 10));
				Assert.Equal(new Rectangle(20, 25, 110, 23), a.Bounds);
				// Each arrow key moves the selection 1 px, so (20, 25) becomes (21, 26).
				Assert.True(Key(f, Keys.Right));
				Assert.True(Key(f, Keys.Down));
				Assert.Equal(new Point(21, 26), a.Location);
				// Each box, applied with Enter, sets one of A's bounds.
				Type(f, "X", "5");
				Type(f, "Y", "6");
				Type(f, "W", "70");
				Type(f, "H", "30");
				Assert.Equal(new Rectangle(5, 6, 70, 30), a.Bounds);

				Control table = DropTable(f);
				// The grid is selected by a click, and Left then moves it 1 px.
				Click(table, 50, 50);
				Point at = table.Location;
				Assert.True(Key(f, Keys.Left));
				Assert.Equal(at.X - 1, table.Left);

				// The toolbar delete removes the selected grid, the Delete key removes A, and the
				// first entry of the PCM context menu removes B.
				Get<Button>(f, "deleteButton").PerformClick();
				Assert.DoesNotContain(table, Page(f).Controls.Cast<Control>());
				Click(a, 50, 10);
				Assert.True(Key(f, Keys.Delete));
				Assert.DoesNotContain(a, Page(f).Controls.Cast<Control>());
				Click(ab[1], 50, 10);
				Get<ContextMenu>(f, "PCM").MenuItems[0].PerformClick();
				Assert.Empty(Page(f).Controls);
				// Delete_AL holds one entry per deleted item, three here.
				Assert.Equal(3, Get<ArrayList>(f, "Delete_AL").Count);
			}
		}

		[Fact]
		public void DeleteKeyWithNothingSelectedKeepsThePage()
		{
			m_Server.Connect();
			using(CouponDesign f = New())
			{
				DropItem(f, 1, new Point(60, 60));
				// The page click clears the selection, so Delete finds nothing: the label stays
				// and Delete_AL stays empty.
				Raise(Page(f), "MouseClick", Mouse(390, 240));
				Assert.True(Key(f, Keys.Delete));
				Assert.Single(Page(f).Controls);
				Assert.Empty(Get<ArrayList>(f, "Delete_AL"));
			}
		}

		/// <summary>
		/// Each tool on A and B as TwoSelected leaves them: B's bounds after it. A, the first one
		/// hit, never moves.
		/// </summary>
		[Theory]
		[InlineData("AlignLeft", 20, 100, 140, 40)]
		[InlineData("AlignCenter", 0, 100, 140, 40)]
		[InlineData("AlignRight", -20, 100, 140, 40)]
		[InlineData("AlignTops", 60, 20, 140, 40)]
		[InlineData("AlignMiddles", 60, 11, 140, 40)]
		[InlineData("AlignBottoms", 60, 3, 140, 40)]
		[InlineData("MakeSameWidth", 60, 100, 100, 40)]
		[InlineData("MakeSameHeight", 60, 100, 140, 23)]
		[InlineData("MakeSameSize", 60, 100, 100, 23)]
		[InlineData("Increasehorizontalspacing", 70, 100, 140, 40)]
		[InlineData("decreasehorizontalspacing", 50, 100, 140, 40)]
		[InlineData("removehorizspacing", 120, 20, 140, 40)]
		[InlineData("Increaseverticalspacing", 60, 110, 140, 40)]
		[InlineData("decreaseverticalspacing", 60, 90, 140, 40)]
		[InlineData("removeverticalspacing", 20, 43, 140, 40)]
		public void AlignSizeAndSpacingToolsMoveTheOtherItem(string tool, int x, int y, int w, int h)
		{
			m_Server.Connect();
			using(CouponDesign f = New())
			{
				Label[] ab = TwoSelected(f);
				// Worked from A (20, 20, 100, 23) and B (60, 100, 140, 40). AlignCenter puts B's
				// centre on A's centre at 70, giving x = 70 - 70 = 0. AlignRight gives 120 - 140 =
				// -20, AlignMiddles 31.5 - 20 = 11.5 (11 is expected), and AlignBottoms 43 - 40 =
				// 3. removehorizspacing puts B at A's right edge and top, (120, 20), and
				// removeverticalspacing at A's left edge under its bottom, (20, 43). The spacing
				// buttons step by 10 px.
				Get<Button>(f, tool).PerformClick();
				Assert.Equal(new Rectangle(20, 20, 100, 23), ab[0].Bounds);
				Assert.Equal(new Rectangle(x, y, w, h), ab[1].Bounds);
			}
		}

		[Fact]
		public void SpacingAndChainToolsKeepTheFirstPickAndChainPicturesToIt()
		{
			m_Server.Connect();
			using(CouponDesign f = New())
			{
				PictureBox[] ab = TwoBarcodes(f);
				Band(f);
				Assert.Same(ab[0], Get<object>(f, "selectedfirst"));
				// With two barcodes, ab[0] stays at (20, 20) while B moves 10 px down and then
				// back.
				Get<Button>(f, "Increaseverticalspacing").PerformClick();
				Assert.Equal(new[] { new Point(20, 20), new Point(60, 110) }, ab.Select(p => p.Location));
				Get<Button>(f, "decreaseverticalspacing").PerformClick();
				Assert.Equal(new[] { new Point(20, 20), new Point(60, 100) }, ab.Select(p => p.Location));
			}
			// A label picked first, alone in its list, with a picture: the picture goes after it.
			foreach(string tool in new[] { "removehorizspacing_Click", "removeverticalspacing_Click" })
				using(CouponDesign f = New())
				{
					PictureBox p = null;
					Assert.Null(Shown(() => p = (PictureBox)DropItem(f, 2, new Point(60, 60))[0]));
					p.Bounds = new Rectangle(60, 100, 120, 30);
					Label a = (Label)DropItem(f, 1, new Point(60, 60))[0];
					a.Bounds = new Rectangle(20, 20, 100, 23);
					// The via point (130, 50) lies past the label's right edge at 120 and above
					// the picture's top at 100. The band therefore takes in the label before the
					// picture.
					Band(f, new Point(130, 50));
					Assert.Same(a, Get<object>(f, "selectedfirst"));
					// The handler is called directly by name. The picture moves to the label's
					// right edge, (120, 20), or under its bottom, (20, 43).
					Call(f, tool, null, EventArgs.Empty);
					Assert.Equal(tool.StartsWith("removehoriz") ? new Point(120, 20) : new Point(20, 43), p.Location);
				}
		}

		[Fact]
		public void AlignLeftAndSameSizeTakeTheFirstItemOfALabelAndGridSelection()
		{
			m_Server.Connect();
			using(CouponDesign f = New())
			{
				Label a = (Label)DropItem(f, 1, new Point(60, 60))[0];
				a.Bounds = new Rectangle(20, 20, 100, 23);
				Control g = DropTable(f);
				g.Bounds = new Rectangle(60, 100, 200, 60);
				Band(f);
				// The band picks the label before the grid, in that order.
				Assert.Equal(new object[] { a, g }, Get<ArrayList>(f, "selectedlabels").ToArray());
				// The same-width, align-left and same-size handlers that no toolbar button raises.
				Call(f, "SameWidthAsFirst_Click", null, EventArgs.Empty);
				// g takes A's width 100, then A's left 20, then A's size 100 x 23; its top of 100
				// is never changed.
				Assert.Equal(100, g.Width);
				Call(f, "AlignLeftsToFirst_Click", null, EventArgs.Empty);
				Assert.Equal(20, g.Left);
				Call(f, "SameSizeAsFirst_Click", null, EventArgs.Empty);
				Assert.Equal(new Rectangle(20, 100, 100, 23), g.Bounds);
			}
		}

		[Fact]
		public void PressesAndDiagonalDragsActOnWhatIsPressedAndOnEverySelectedItem()
		{
			m_Server.Connect();
			using(CouponDesign f = New())
			{
				// A label right of the band, then a press on B's right edge after A was selected.
				Label a = (Label)DropItem(f, 1, new Point(60, 60))[0];
				// x = 395 is past the band's end at 390, so the later band leaves the label out.
				a.Location = new Point(395, 200);
				PictureBox[] ab = TwoBarcodes(f);
				// ab[0] is selected first. The press and release at B's right edge, Width - 1,
				// then make B the pressed item.
				Click(ab[0], 50, 10);
				Raise(ab[1], "MouseDown", Mouse(ab[1].Width - 1, 10));
				Raise(ab[1], "MouseUp", Mouse(ab[1].Width - 1, 10));
				// The Right key goes through the picture's preview handler with B as sender. Only
				// B moves, from 60 to 61, and ab[0] stays at (20, 20).
				Call(f, "Pic_PreviewKeyDown", ab[1], new PreviewKeyDownEventArgs(Keys.Right));
				Assert.Equal(new[] { new Point(20, 20), new Point(61, 100) }, ab.Select(p => p.Location));

				// Both pictures selected by the band, then a plain press on the label.
				Band(f);
				Assert.Equal(2, Get<ArrayList>(f, "selectedpic").Count);
				// table_MouseDown is called with the label as sender. The selection becomes the
				// label alone, and the picture list empties.
				Call(f, "table_MouseDown", a, Mouse(50, 10));
				Assert.Equal(new object[] { a }, Get<ArrayList>(f, "selectedlabels").ToArray());
				Assert.Empty(Get<ArrayList>(f, "selectedpic"));
			}
			using(CouponDesign f = New())
			{
				Label a = (Label)DropItem(f, 1, new Point(60, 60))[0];
				a.Bounds = new Rectangle(20, 20, 100, 23);
				Control g = DropTable(f);
				g.Bounds = new Rectangle(60, 100, 200, 60);
				Band(f);
				// A corner drag of 10 x 5 on the grid with the diagonal resize cursor.
				Raise(g, "MouseDown", Mouse(50, 50));
				// The cursor is set after the press as the corner-resize state the move reads; the
				// move from (50, 50) to (60, 55) is 10 x 5.
				f.Cursor = Cursors.SizeNWSE;
				Raise(g, "MouseMove", Mouse(60, 55));
				// Every selected item grows by 10 x 5: A from 100 x 23 to 110 x 28, and g from 200
				// x 60 to 210 x 65.
				Assert.Equal(new Size(110, 28), a.Size);
				Assert.Equal(new Size(210, 65), g.Size);
			}
		}

		[Fact]
		public void TextAlignmentFormatFontColourAndBordersStyleTheSelectedText()
		{
			m_Server.Connect();
			using(CouponDesign f = New())
			{
				Label a = (Label)DropItem(f, 1, new Point(60, 60))[0];
				Click(a, 50, 10);
				// Typing into itemTextBox with Enter sets the selected label's text.
				Type(f, "itemTextBox", "Name");
				Assert.Equal("Name", a.Text);
				// Index 7 of the alignment box gives BottomCenter and stores 7 in the row's
				// TextAlign; index 2 of the format box stores "dd/MM/yyyy".
				Get<ComboBox>(f, "TextAComboBox").SelectedIndex = 7;
				Assert.Equal(ContentAlignment.BottomCenter, a.TextAlign);
				Get<ComboBox>(f, "ValueFComboBox").SelectedIndex = 2;
				CouponDataRow row = Row(f, a);
				Assert.Equal(7, row.TextAlign);
				Assert.Equal("dd/MM/yyyy", row.ValueFormat);

				// The font dialog is preset, so pressing OK hands back a 14 pt font, which the
				// label takes.
				Get<FontDialog>(f, "fontDialog1").Font = new Font("DejaVu Sans", 14);
				OnDialog(d => Press(d, "OK"), () => Get<Button>(f, "fontButton").PerformClick());
				Assert.Equal(14, a.Font.Size);
				Get<ColorDialog>(f, "colorDialog1").Color = Color.Yellow;
				// A double click on the colour panel opens the colour dialog. OK applies yellow as
				// the label's back colour, compared by ARGB value.
				OnDialog(d => Press(d, "OK"), () => Raise(Get<Panel>(f, "Colorpanel"), "MouseDoubleClick", Mouse(3, 3)));
				Assert.Equal(Color.Yellow.ToArgb(), a.BackColor.ToArgb());

				// tabPage7 holds the border buttons. The first BorderUp press leaves no border and
				// BorderTop 0; the second brings back a single-line frame.
				Get<TabControl>(f, "PropTabControl").SelectedTab = Get<TabPage>(f, "tabPage7");
				Get<Button>(f, "BorderUp").PerformClick();
				Assert.Equal(BorderStyle.None, a.BorderStyle);
				Assert.Equal(0, Row(f, a).BorderTop);
				Get<Button>(f, "BorderUp").PerformClick();
				Assert.Equal(BorderStyle.FixedSingle, a.BorderStyle);
				// The border width spinner's value is stored in the row's BorderWidth.
				Get<NumericUpDown>(f, "BorderWidth").Value = 3;
				Assert.Equal(3, Row(f, a).BorderWidth);
			}
		}

		/// <summary>
		/// Counts the pixels along the bitmap's middle row whose brightness is below 0.5. The cast
		/// throws for an image that is not a Bitmap.
		/// </summary>
		private static int Dark(Image i)
		{
			Bitmap b = (Bitmap)i;
			int n = 0;
			for(int x = 0; x < b.Width; x++)
				n += b.GetPixel(x, b.Height / 2).GetBrightness() < 0.5f ? 1 : 0;
			return n;
		}

		[Fact]
		public void BarcodeSettingsRedrawTheBars()
		{
			m_Server.Connect();
			using(CouponDesign f = New())
			{
				PictureBox bars = null;
				Assert.Null(Shown(() => bars = (PictureBox)DropItem(f, 2, new Point(60, 60))[0]));
				Click(bars, 50, 10);
				Get<TabControl>(f, "PropTabControl").SelectedTab = Get<TabPage>(f, "tabPage10");
				// The first image is kept so the test can check that changing the encoder replaces
				// it.
				Image msi = bars.Image;
				// Choosing Code 128 stores the encoder name in the row's FontName.
				Get<ComboBox>(f, "cbEncodeType").SelectedItem = "Code 128";
				Assert.NotSame(msi, bars.Image);
				Assert.Equal("Code 128", Row(f, bars).FontName);
				// Unchecking chkGenerateLabel stores 0 in ValueType, and Left alignment stores 1
				// in TextAlign.
				Get<CheckBox>(f, "chkGenerateLabel").Checked = false;
				Assert.Equal(0, Row(f, bars).ValueType);
				Get<ComboBox>(f, "cbBarcodeAlign").SelectedItem = "Left";
				Assert.Equal(1, Row(f, bars).TextAlign);
				// W 40 and H 150 resize the picture. After a click selects it again, the rotation
				// choice must leave an image of exactly 40 x 150.
				Type(f, "W", "40");
				Type(f, "H", "150");
				Click(bars, 20, 20);
				Get<ComboBox>(f, "cbRotateFlip").SelectedItem = "Rotate90FlipNone";
				Assert.Equal(new Size(40, 150), bars.Image.Size);
			}
		}

		[Fact]
		public void EanTextTooShortShowsTheEncodersMessage()
		{
			m_Server.Connect();
			using(CouponDesign f = New())
			{
				PictureBox ean = null;
				Assert.Null(Shown(() => ean = (PictureBox)DropItem(f, 3, new Point(60, 60))[0]));
				Click(ean, 50, 10);
				// Switching item 3 to EAN-13 makes the encoder refuse its text. The box shown
				// contains "10001", and the picture is left with no image.
				string message = Shown(() => Get<ComboBox>(f, "cbEncodeType").SelectedItem = "EAN-13");
				Assert.Contains("10001", message);
				Assert.Null(ean.Image);
			}
		}

		private static void Column(CouponDesign f, string button, string heading)
		{
			// Opens the column dialog through the given button, fills HeadingBox and confirms with
			// OK.
			OnDialog(delegate(Form d)
			{
				Get<TextBox>(d, "HeadingBox").Text = heading;
				Press(d, "OK");
			}, () => Get<Button>(f, button).PerformClick());
		}

		[Fact]
		public void TableColumnsAreAddedEditedDeletedAndMoved()
		{
			m_Server.Connect();
			using(CouponDesign f = New())
			{
				PictureBox bars = null;
				Assert.Null(Shown(() => bars = (PictureBox)DropItem(f, 2, new Point(60, 60))[0]));
				Click(bars, 50, 10);
				Control table = DropTable(f);
				Click(table, 50, 50);
				TabControl tabs = Get<TabControl>(f, "PropTabControl");
				tabs.SelectedTab = Get<TabPage>(f, "columnsTabPage");
				// Assert.Same confirms that the columns tab could become the current tab.
				Assert.Same(tabs.SelectedTab, Get<TabPage>(f, "columnsTabPage"));
				ListView list = Get<ListView>(f, "ColDetailListView");
				foreach(string c in new[] { "Day", "Hours", "Note" })
					Column(f, "AddNewColButton", c);
				list.Items[0].Selected = true;
				// Day is renamed Date and moved down, giving Hours, Date, Note. Note, at index 2,
				// is then moved up, giving Hours, Note, Date.
				Column(f, "PropColButton", "Date");
				Get<Button>(f, "DownColButton").PerformClick();
				// The selection is cleared before each pick, so each button acts on one column.
				list.SelectedItems.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = false);
				list.Items[2].Selected = true;
				Get<Button>(f, "UpColButton").PerformClick();
				Assert.Equal(new[] { "Hours", "Note", "Date" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
				list.SelectedItems.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = false);
				list.Items[1].Selected = true;
				// Deleting Note leaves Hours and Date, both in the list and in the grid's child
				// rows.
				Get<Button>(f, "DeleteColButton").PerformClick();
				string[] shown = { "Hours", "Date" };
				Assert.Equal(shown, list.Items.Cast<ListViewItem>().Select(i => i.Text));
				Assert.Equal(shown, Row(f, table).Children.Cast<CouponDataRow>().Select(r => r.StrValue));
			}
		}

		[Fact]
		public void PageSizeBoxesResizeThePageAndTheRulersAndTheScrollBarsMoveIt()
		{
			m_Server.Connect();
			using(CouponDesign f = New())
			{
				// The left ruler's height is the page height plus 21: 250 + 21 = 271.
				Assert.Equal(250 + 21, Get<Panel>(f, "leftRuler").Height);
				Type(f, "pageWidthBox", "500");
				Type(f, "pageHeightBox", "300");
				// After 500 x 300, the top ruler is 500 + 21 + 10 = 531 wide and the left ruler
				// 300 + 21 = 321 high.
				Assert.Equal(new Size(500, 300), Page(f).Size);
				Assert.Equal(500 + 21 + 10, Get<Panel>(f, "topRuler").Width);
				Assert.Equal(300 + 21, Get<Panel>(f, "leftRuler").Height);
				// A height that is not a number shows "Value is wrong" and keeps 300.
				Assert.Equal("Value is wrong", Shown(() => Type(f, "pageHeightBox", "x")));
				Assert.Equal(300, Page(f).Height);

				// Scrolling both bars moves the page up and left, to (-75, -25).
				Raise(Get<VScrollBar>(f, "vScrollBar1"), "Scroll", new ScrollEventArgs(ScrollEventType.SmallIncrement, 2));
				Raise(Get<HScrollBar>(f, "hScrollBar1"), "Scroll", new ScrollEventArgs(ScrollEventType.SmallIncrement, 3));
				Assert.Equal(new Point(-75, -25), Page(f).Location);
			}
		}
	}
}
