/*
 * Lets the user resize and move the selected items of the coupon page with the mouse, set the page
 * size from two text boxes, start drags from the item and table lists, and close the dialog.
 * table_MouseMove reads the shared selection lists selectedlabels (grids and labels) and
 * selectedpic (pictures), the mousedown flag and the last pointer position in PrevX and PrevY, and
 * redraws each item's outline on pagePanel through pageGraphics. While the pointer only hovers, it
 * picks a cursor from where the pointer sits in a selected grid. While the button is held, that
 * cursor decides whether items widen, heighten, grow both ways or move. The page size handlers
 * resize pagePanel and both rulers, then renew pageGraphics, and show() blocks in ShowDialog and
 * returns ob1, which Cancel_Click sets to null.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Business;
using DataAccess;
namespace ControlLibrary
{
	public partial class CouponDesign : BaseForm
	{
		/// <summary>
		/// Runs on every pointer move over a page item and has two passes. With mousedown false it
		/// only updates the cursor. With the left button held and mousedown true it applies the
		/// step since the last event (e.X - PrevX, e.Y - PrevY) to every selected item at once, so
		/// a group of items changes together and keeps its relative layout.
		/// </summary>
		private void table_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// t becomes true only when the sender is one of the selected items, compared by
			// reference; the hover cursor changes only for selected items.
			bool t = false;
			for (int i = 0; i < selectedlabels.Count; i++)
			{
				if (sender == selectedlabels[i])
				{
					t = true;
					break;
				}
			}

			// Hover pass. The cursor chosen here is read back below once the button is down, so
			// the cursor itself acts as the drag mode.
			if (!mousedown)
			{
				if (t && mouseselect)
				{

					// A point more than 5 px inside every edge gives the Hand (move) cursor. The
					// edge tests need exact pixels: e.X + 1 == Width is the last column, and an
					// e.X of 1 or -1 is the left edge, with Y tested the same way. Example: with
					// Width 200 and Y mid-height, only e.X 199 gives SizeWE; at e.X 197 no test
					// matches and the cursor stays as it was. mousemo is set whenever an edge
					// cursor is chosen.
					if (e.X < ((DataGridView)sender).Width - 5 && e.X > 5 && e.Y < ((DataGridView)sender).Height - 5 && e.Y > 5)
					{
						this.Cursor = Cursors.Hand;
					}
					else
						if (e.X + 1 == ((DataGridView)sender).Width)
					{
						this.Cursor = Cursors.SizeWE;
						mousemo = true;
					}
					else
						if (e.X + 1 == 0 || e.X - 1 == 0)
					{
						this.Cursor = Cursors.SizeWE;
						mousemo = true;
					}
					else
						if (e.Y + 1 == 0 || e.Y - 1 == 0)
					{
						this.Cursor = Cursors.SizeNS;
						mousemo = true;
					}
					else
						if (((DataGridView)sender).Height == e.Y + 1)
					{
						this.Cursor = Cursors.SizeNS;
						mousemo = true;
					}
				}
			}

			// Drag pass: needs the left button and mousedown true; the hover cursor picks the
			// branch.
			if (e.Button == MouseButtons.Left)
			{

				if (mousedown == true)
				{
					if (this.Cursor == Cursors.SizeWE)
					{
						#region Widen

						// The half of the grid under the pointer picks the edge being dragged, and
						// the half is judged from the sender's width, not each item's. On the
						// right half the width grows by the step; on the left half the item moves
						// by the step and shrinks by the same amount. Example: Width 200, e.X 150,
						// PrevX 140 is the right half, so each width grows by 10.
						if (e.X + 1 >= ((DataGridView)sender).Width / 2)
						{
							for (int i = 0; i < selectedlabels.Count; i++)
							{
								// The cast to DataGridView throws on a Label before anything is
								// drawn, and the catch repeats the same step treating the item as
								// a Label. An item of any other type would throw again from inside
								// the catch.
								try
								{
									// Each item is outlined one pixel outside its bounds on
									// pagePanel. Drawing the old outline in white first erases it
									// before the black outline is drawn at the new size.
									pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
									((DataGridView)selectedlabels[i]).Width = ((DataGridView)selectedlabels[i]).Width + (e.X - PrevX);
									pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
								}
								catch
								{
									pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
									((Label)selectedlabels[i]).Width = ((Label)selectedlabels[i]).Width + (e.X - PrevX);
									pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
								}
							}
							// PictureBoxes are kept in their own list and get the same step
							// without the cast fallback.
							for (int i = 0; i < selectedpic.Count; i++)
							{

								pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
								((PictureBox)selectedpic[i]).Width = ((PictureBox)selectedpic[i]).Width + (e.X - PrevX);
								pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
							}
							// Storing the pointer here makes the next event add only the newest
							// step; without it the whole distance since the press would be added
							// again on every event.
							PrevX = e.X;
							PrevY = e.Y;

							return;
						}
						else
						{
							// Left-edge drag keeps the right edge fixed. Example: e.X 20, PrevX 25
							// gives a step of -5, so X moves 5 left and the width grows by 5.
							for (int i = 0; i < selectedlabels.Count; i++)
							{
								try
								{
									pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);

									((DataGridView)selectedlabels[i]).Location = new Point(((DataGridView)selectedlabels[i]).Location.X + (e.X - PrevX), ((DataGridView)selectedlabels[i]).Location.Y);
									((DataGridView)selectedlabels[i]).Width = ((DataGridView)selectedlabels[i]).Width - (e.X - PrevX);
									pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
								}
								catch
								{
									pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);

									((Label)selectedlabels[i]).Location = new Point(((Label)selectedlabels[i]).Location.X + (e.X - PrevX), ((Label)selectedlabels[i]).Location.Y);
									((Label)selectedlabels[i]).Width = ((Label)selectedlabels[i]).Width - (e.X - PrevX);
									pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
								}
							}


							for (int i = 0; i < selectedpic.Count; i++)
							{

								pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
								((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i]).Location.X + (e.X - PrevX), ((PictureBox)selectedpic[i]).Location.Y);
								((PictureBox)selectedpic[i]).Width = ((PictureBox)selectedpic[i]).Width - (e.X - PrevX);
								pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
							}

							return;
						}
						#endregion
					}
					// Vertical mirror of the width logic: on the lower half the height grows by
					// e.Y - PrevY; on the upper half the item moves by the step and its height
					// shrinks by it, so the bottom edge stays fixed. It is reached only when the
					// cursor is not SizeWE, because that branch always returns.
					if (this.Cursor == Cursors.SizeNS)
					{
						#region height

						if (e.Y + 1 >= ((DataGridView)sender).Height / 2)
						{
							for (int i = 0; i < selectedlabels.Count; i++)
							{
								try
								{
									pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
									((DataGridView)selectedlabels[i]).Height = ((DataGridView)selectedlabels[i]).Height + (e.Y - PrevY);
									pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
								}
								catch
								{
									pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
									((Label)selectedlabels[i]).Height = ((Label)selectedlabels[i]).Height + (e.Y - PrevY);
									pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
								}
							}

							for (int i = 0; i < selectedpic.Count; i++)
							{
								pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
								((PictureBox)selectedpic[i]).Height = ((PictureBox)selectedpic[i]).Height + (e.Y - PrevY);
								pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
							}
							PrevX = e.X;
							PrevY = e.Y;

							return;
						}
						else
						{
							// Top-edge example: e.Y 10, PrevY 4 gives a step of 6, so Y moves down
							// 6 and the height drops by 6.
							for (int i = 0; i < selectedlabels.Count; i++)
							{
								try
								{
									pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);

									((DataGridView)selectedlabels[i]).Location = new Point(((DataGridView)selectedlabels[i]).Location.X, ((DataGridView)selectedlabels[i]).Location.Y + (e.Y - PrevY));
									((DataGridView)selectedlabels[i]).Height = ((DataGridView)selectedlabels[i]).Height - (e.Y - PrevY);
									pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
								}
								catch
								{
									pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);

									((Label)selectedlabels[i]).Location = new Point(((Label)selectedlabels[i]).Location.X, ((Label)selectedlabels[i]).Location.Y + (e.Y - PrevY));
									((Label)selectedlabels[i]).Height = ((Label)selectedlabels[i]).Height - (e.Y - PrevY);
									pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
								}
							}

							for (int i = 0; i < selectedpic.Count; i++)
							{
								pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
								((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i]).Location.X, ((PictureBox)selectedpic[i]).Location.Y + (e.Y - PrevY));
								((PictureBox)selectedpic[i]).Height = ((PictureBox)selectedpic[i]).Height - (e.Y - PrevY);
								pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
							}

							return;
						}
						#endregion
					}
					else
					{
						// SizeNWSE grows width and height together by both steps while the
						// location stays, so the top-left corner is the anchor.
						if (this.Cursor == Cursors.SizeNWSE)
						{
							#region Both
							for (int i = 0; i < selectedlabels.Count; i++)
							{
								try
								{
									pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
									((DataGridView)selectedlabels[i]).Width = ((DataGridView)selectedlabels[i]).Width + (e.X - PrevX);
									((DataGridView)selectedlabels[i]).Height = ((DataGridView)selectedlabels[i]).Height + (e.Y - PrevY);
									pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
								}
								catch
								{
									pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
									((Label)selectedlabels[i]).Width = ((Label)selectedlabels[i]).Width + (e.X - PrevX);
									((Label)selectedlabels[i]).Height = ((Label)selectedlabels[i]).Height + (e.Y - PrevY);
									pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
								}
							}

							for (int i = 0; i < selectedpic.Count; i++)
							{
								pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
								((PictureBox)selectedpic[i]).Width = ((PictureBox)selectedpic[i]).Width + (e.X - PrevX);
								((PictureBox)selectedpic[i]).Height = ((PictureBox)selectedpic[i]).Height + (e.Y - PrevY);
								pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
							}
							PrevX = e.X;
							PrevY = e.Y;
							return;
							#endregion
						}
						else
						{
							// Any other cursor, such as Hand, moves every selected item by the
							// step without changing its size. Here the type is tested with is, so
							// items that are neither a grid nor a label are skipped rather than
							// throwing.
							for (int i = 0; i < selectedlabels.Count; i++)
							{
								if (selectedlabels[i] is System.Windows.Forms.DataGridView)
								{
									pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
									int x1 = e.X - PrevX + ((DataGridView)selectedlabels[i]).Location.X;
									int y1 = e.Y - PrevY + ((DataGridView)selectedlabels[i]).Location.Y;
									((DataGridView)selectedlabels[i]).Location = new Point(x1, y1);
									pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
									// The X, Y, H and W boxes are refreshed from
									// GetDataFromObject(sender), that is from the control under
									// the pointer, not from item i, so with several items selected
									// they show the pointer's control.
									CouponD = GetDataFromObject(sender);
									X.Text = CouponD.X.ToString();
									Y.Text = CouponD.Y.ToString();
									H.Text = CouponD.H.ToString();
									W.Text = CouponD.W.ToString();
								}
								if (selectedlabels[i] is System.Windows.Forms.Label)
								{
									pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
									int x1 = e.X - PrevX + ((Label)selectedlabels[i]).Location.X;
									int y1 = e.Y - PrevY + ((Label)selectedlabels[i]).Location.Y;
									((Label)selectedlabels[i]).Location = new Point(x1, y1);
									pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
									CouponD = GetDataFromObject(sender);
									X.Text = CouponD.X.ToString();
									Y.Text = CouponD.Y.ToString();
									H.Text = CouponD.H.ToString();
									W.Text = CouponD.W.ToString();
								}
							}

							// Pictures move the same way but do not refresh the X, Y, H and W
							// boxes.
							for (int i = 0; i < selectedpic.Count; i++)
							{
								pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
								int x1 = e.X - PrevX + ((PictureBox)selectedpic[i]).Location.X;
								int y1 = e.Y - PrevY + ((PictureBox)selectedpic[i]).Location.Y;
								((PictureBox)selectedpic[i]).Location = new Point(x1, y1);
								pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
							}
						}
					}
				}
			}

		}


		#region Methods


		#region Columns

		/// <summary>
		/// Finds the entry in columns whose header is colh, compared by reference, copies the
		/// header's current Width into its cn.W and returns cn, so the caller gets a row carrying
		/// the width the user last set. Returns null when no entry holds this header. i follows the
		/// foreach position, so columns[i] is the same entry as t and both writes store the same
		/// width.
		/// </summary>
		public DataAccess.CouponDataRow getcolnamefromcolheader(System.Windows.Forms.ColumnHeader colh)
		{
			int i = 0;
			foreach (ColHeaderAndColdetails t in columns)
			{
				if (t.ch == colh)
				{
					((ColHeaderAndColdetails)columns[i]).cn.W = colh.Width;
					t.cn.W = colh.Width;
					return t.cn;
				}
				i++;

			}
			return null;
		}

		#endregion

		#region Event Handlers
		/// <summary>
		/// Applies the typed page height when Enter is pressed; other keys do nothing here.
		/// </summary>
		private void pageHeightBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			if (e.KeyCode == Keys.Return)
			{
				try
				{
					// The text is parsed before assigning, so bad text such as "12a", an empty box
					// or a number too large for int throws before Height changes; the catch warns,
					// clears the box and leaves the page at its old height.
					Convert.ToInt32(pageHeightBox.Text);
					pagePanel.Height = Convert.ToInt32(pageHeightBox.Text);

				}
				catch
				{
					MessageBox.Show("Value is wrong");
					pageHeightBox.Text = "";
				}
				// The rulers are resized even after bad input. Example: page width 500, panel2.X
				// 20 and pagePanel.X 30 give a top ruler 560 wide; the left ruler is the page
				// height plus panel2.Y.
				topRuler.Width = pagePanel.Width + panel2.Location.X + pagePanel.Location.X + 10;
				leftRuler.Height = pagePanel.Height + panel2.Location.Y;
				// A new Graphics is taken after every resize so outlines drawn with pageGraphics cover the
				// page at its current size.
				pageGraphics.Dispose();
				pageGraphics = pagePanel.CreateGraphics();
			}
		}

		/// <summary>
		/// Same steps as the height box, applied to the page width.
		/// </summary>
		private void pageWidthBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				try
				{
					Convert.ToInt32(pageWidthBox.Text);
					pagePanel.Width = Convert.ToInt32(pageWidthBox.Text);

				}
				catch
				{
					MessageBox.Show("Value is wrong");
					pageWidthBox.Text = "";
				}
				topRuler.Width = pagePanel.Width + panel2.Location.X + pagePanel.Location.X + 10;
				leftRuler.Height = pagePanel.Height + panel2.Location.Y;
				pageGraphics.Dispose();
				pageGraphics = pagePanel.CreateGraphics();
			}
		}
		/// <summary>
		/// The flags record which list started the drag. They are set before the empty check, so
		/// with an empty list they stay set until MouseUp clears them. DoDragDrop passes the list
		/// control itself as the drag data and returns only when the drag ends.
		/// </summary>
		private void itemsListBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			draggingItem = true;
			draggingField = false;
			draggingTable = false;

			if (itemsListBox.Items.Count == 0)
				return;
			this.DoDragDrop(sender, DragDropEffects.All);
		}
		/// <summary>
		/// Same as the item list, but marks a table drag.
		/// </summary>
		private void tablesListView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			draggingItem = false;
			draggingField = false;
			draggingTable = true;
			if (tablesListView.Items.Count == 0)
				return;
			this.DoDragDrop(sender, DragDropEffects.All);
		}
		/// <summary>
		/// Releasing the button over either list clears all three drag flags, so no drag kind stays
		/// marked after the press ends.
		/// </summary>
		private void tablesListView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			draggingItem = false;
			draggingField = false;
			draggingTable = false;
		}

		private void itemsListBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			draggingItem = false;
			draggingField = false;
			draggingTable = false;
		}


		/// <summary>
		/// Clicking a list empties both selection lists, so later mouse moves over the page change
		/// no item until items are selected again.
		/// </summary>
		private void tablesListView_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			selectedlabels.Clear();
			selectedpic.Clear();
		}
		private void itemsListBox_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			selectedlabels.Clear();
			selectedpic.Clear();
		}
		private void groupBox6_Enter(object sender, System.EventArgs e)
		{
		}

		#endregion

		private void tabPage3_Click(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region Events
		/// <summary>
		/// OK button: layoutAccepted records that the layout was accepted. For a modal dialog, Close only ends
		/// ShowDialog after this handler returns, so layoutAccepted is set before show() returns.
		/// </summary>
		private void Ok_Click(object sender, System.EventArgs e)
		{
			this.Close();
			layoutAccepted = true;

		}

		#region Methods
		/// <summary>
		/// Blocks in ShowDialog until OK or Cancel closes the form, then returns ob1: null after
		/// Cancel, and after OK whatever ob1 holds at that point.
		/// </summary>
		public DataAccess.disghnclass show()
		{
			this.ShowDialog();

			return ob1;
		}
		#endregion

		/// <summary>
		/// Marks the layout as not accepted and drops ob1, so show() returns null to its caller.
		/// </summary>
		private void Cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
			layoutAccepted = false;
			ob1 = null;
		}
		/// <summary>
		/// Leaving the height box repeats the Enter-key validation, so a value is applied even
		/// without Enter. A box left empty shows the warning again on each leave, because
		/// Convert.ToInt32 throws on empty text.
		/// </summary>
		private void pageHeightBox_Leave(object sender, System.EventArgs e)
		{
			try
			{
				Convert.ToInt32(pageHeightBox.Text);
				pagePanel.Height = Convert.ToInt32(pageHeightBox.Text);
			}
			catch
			{
				MessageBox.Show("Value is wrong");
				pageHeightBox.Text = "";
			}
			topRuler.Width = pagePanel.Width + panel2.Location.X + pagePanel.Location.X + 10;
			leftRuler.Height = pagePanel.Height + panel2.Location.Y;
			pageGraphics.Dispose();
			pageGraphics = pagePanel.CreateGraphics();
		}

		/// <summary>
		/// Same validation for the width box when it loses focus; the rulers and pageGraphics are
		/// renewed whether or not the value was valid.
		/// </summary>
		private void pageWidthBox_Leave(object sender, System.EventArgs e)
		{
			try
			{
				Convert.ToInt32(pageWidthBox.Text);
				pagePanel.Width = Convert.ToInt32(pageWidthBox.Text);
			}
			catch
			{
				MessageBox.Show("Value is wrong");
				pageWidthBox.Text = "";
			}
			topRuler.Width = pagePanel.Width + panel2.Location.X + pagePanel.Location.X + 10;
			leftRuler.Height = pagePanel.Height + panel2.Location.Y;
			pageGraphics.Dispose();
			pageGraphics = pagePanel.CreateGraphics();
		}
		private void itemsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
