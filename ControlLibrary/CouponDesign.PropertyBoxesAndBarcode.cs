/*
 * Handles the property editors of a coupon layout designer. Leaving the X, Y, W or H boxes moves
 * or resizes every selected element and redraws its one-pixel outline on pageGraphics. The text,
 * alignment and value-format boxes copy values into the selected labels and their data rows. The
 * barcode part keeps a data row and the barcode controls in step: readBarcodePropFromInterface
 * copies the controls into a row, WriteBarcodePropToInterface copies a row back under the
 * writingBarcodeProp guard, and GetBarcodeImage turns a row into an image through BarcodeLib.
 * Selected elements live in selectedlabels (labels or grids) and selectedpic (picture boxes),
 * which these handlers share with the rest of the class.
 */
using System;
using System.Windows.Forms;
using DataAccess;
using Business;
namespace ControlLibrary
{
	public partial class CouponDesign : BaseForm
	{
		#region Actions
		/// <summary>
		/// Sets the left edge of every selected element to the number typed in X. The new X is
		/// Location.X - (Location.X - value), which comes out to the value itself: an element at
		/// 120 with X set to 50 gets 120 - 70 = 50, and its Y is kept. Elements handled before a
		/// failure keep their new positions, and those after it are not changed.
		/// </summary>
		private void X_Leave(object sender, System.EventArgs e)
		{
			try
			{
				// Empty text is ignored, so clearing the box and leaving it keeps every element
				// where it is.
				if ((X.Text != ""))
				{
					// Elements in selectedlabels may be Labels or DataGridViews. The Label cast
					// throws for a grid, and the catch below repeats the same steps with a
					// DataGridView cast.
					for (int i = 0; (i <= (selectedlabels.Count - 1)); i++)
					{
						try
						{
							// The text is parsed before the white erase, so bad text fails before
							// anything is drawn. In the Label branch the FormatException or
							// OverflowException lands in the inner catch, whose own parse throws
							// again and reaches the outer catch.
							Convert.ToInt32(X.Text);
							// The outline on pageGraphics sits one pixel outside the element and is one
							// pixel larger. Drawing it in white erases the old one before the
							// move.
							pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.Label)(selectedlabels[i]))
											.Location.X - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Height + 1);
							((System.Windows.Forms.Label)(selectedlabels[i])).Location = new System.Drawing.Point(((System.Windows.Forms.Label)(selectedlabels[i])).Location.X
												- (((System.Windows.Forms.Label)(selectedlabels[i])).Location.X - Convert.ToInt32(X.Text)),
												((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y);
							// Drawn after the move, at the new location, so the black outline
							// follows the element.
							pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.Label)(selectedlabels[i]))
											.Location.X - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Height + 1);

						}
						catch
						{
							// Reached for a grid, or when the Label branch threw. Parsing again
							// here sends bad text on to the outer catch before any DataGridView
							// cast is tried on a Label.
							Convert.ToInt32(X.Text);
							pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.X
											- 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Height + 1);
							((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location = new System.Drawing.Point(((System.Windows.Forms.DataGridView)(selectedlabels[i]))
												.Location.X - (((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.X - Convert
												.ToInt32(X.Text)), ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y);
							pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.X
											- 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Height + 1);
						}

					}
					// Picture boxes get the same parse, erase, move and redraw, with a single cast
					// and no fallback branch.
					for (int i = 0; (i <= (selectedpic.Count - 1)); i++)
					{
						Convert.ToInt32(X.Text);
						pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X
										- 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y - 1, ((System.Windows.Forms.PictureBox)(selectedpic[i]))
										.Width + 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Height + 1);
						((System.Windows.Forms.PictureBox)(selectedpic[i])).Location = new System.Drawing.Point(((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X
										- (((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X - Convert.ToInt32(X.Text)),
										((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y);
						pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X
										- 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y - 1, ((System.Windows.Forms.PictureBox)(selectedpic[i]))
										.Width + 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Height + 1);
					}
				}
			}
			catch
			{
				// One message covers empty-of-digits text, overflow and any failed cast; the loop
				// stops at the failing element.
				MessageBox.Show("Value is wrong");
			}
		}

		/// <summary>
		/// Sets the width of every selected element to W while keeping its left edge, so the
		/// element grows or shrinks to the right. Unlike X_Leave, it ends by redrawing every
		/// outline whatever happened inside the try.
		/// </summary>
		private void W_Leave(object sender, System.EventArgs e)
		{
			try
			{
				if ((W.Text != ""))
				{
					for (int i = 0; (i <= (selectedlabels.Count - 1)); i++)
					{
						try
						{
							Convert.ToInt32(W.Text);
							pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.Label)(selectedlabels[i]))
											.Location.X - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Height + 1);
							((System.Windows.Forms.Label)(selectedlabels[i])).Width = Convert.ToInt32(W.Text);
							// Drawn after the width change so the outline spans the new width: W
							// of 80 gives a rectangle starting at X - 1 that is 81 pixels wide.
							pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.Label)(selectedlabels[i]))
											.Location.X - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Height + 1);

						}
						catch
						{
							Convert.ToInt32(W.Text);
							pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.X
											- 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Height + 1);
							((System.Windows.Forms.DataGridView)(selectedlabels[i])).Width = Convert.ToInt32(W.Text);
							pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.X
											- 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Height + 1);
						}
					}
					for (int i = 0; (i <= (selectedpic.Count - 1)); i++)
					{
						// For picture boxes the erase comes before the parse, so bad text leaves
						// this outline white until the closing loops draw it again.
						pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X
										- 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y - 1, ((System.Windows.Forms.PictureBox)(selectedpic[i]))
										.Width + 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Height + 1);
						Convert.ToInt32(W.Text);
						((System.Windows.Forms.PictureBox)(selectedpic[i])).Width = Convert.ToInt32(W.Text);
						pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X
										- 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y - 1, ((System.Windows.Forms.PictureBox)(selectedpic[i]))
										.Width + 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Height + 1);
					}
				}
			}
			catch
			{
				MessageBox.Show("Value is wrong");
			}
			// After the outer try, successful or not, every selected outline is erased and drawn
			// again in black, so the frame on pageGraphics matches the final sizes.
			for (int i = 0; (i <= (selectedlabels.Count - 1)); i++)
			{
				// Same Label-then-DataGridView fallback as above. White then black at the same
				// bounds leaves a single black outline at the element's current size.
				try
				{
					pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.X
									- 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Height + 1);
					pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.X
									- 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Height + 1);
				}
				catch
				{
					pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.X
									- 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Height + 1);
					pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.X
									- 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Height + 1);

				}
			}
			for (int i = 0; (i <= (selectedpic.Count - 1)); i++)
			{
				pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X
								- 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y - 1, ((System.Windows.Forms.PictureBox)(selectedpic[i]))
								.Width + 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Height + 1);
				pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X
								- 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y - 1, ((System.Windows.Forms.PictureBox)(selectedpic[i]))
								.Width + 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Height + 1);
			}
		}

		/// <summary>
		/// Vertical counterpart of X_Leave: Location.Y - (Location.Y - value) yields the typed
		/// value, so an element at Y 200 with Y set to 30 moves to 30 and keeps its X. It then
		/// redraws all outlines, as W_Leave does.
		/// </summary>
		private void Y_Leave(object sender, System.EventArgs e)
		{
			try
			{
				if ((Y.Text != ""))
				{
					for (int i = 0; (i <= (selectedlabels.Count - 1)); i++)
					{
						try
						{
							Convert.ToInt32(Y.Text);
							pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.Label)(selectedlabels[i]))
											.Location.X - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Height + 1);
							((System.Windows.Forms.Label)(selectedlabels[i])).Location = new System.Drawing.Point(((System.Windows.Forms.Label)(selectedlabels[i])).Location.X,
												((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y - (((System.Windows.Forms.Label)(selectedlabels[i]))
												.Location.Y - Convert.ToInt32(Y.Text)));
							pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.Label)(selectedlabels[i]))
											.Location.X - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Height + 1);
						}
						catch
						{
							Convert.ToInt32(Y.Text);
							pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.X
											- 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Height + 1);
							((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location = new System.Drawing.Point(((System.Windows.Forms.DataGridView)(selectedlabels[i]))
												.Location.X, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y -
												(((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y - Convert.ToInt32(Y.Text)));
							pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.X
											- 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Height + 1);
						}
					}
					for (int i = 0; (i <= (selectedpic.Count - 1)); i++)
					{
						// As in W_Leave, the erase comes before the parse here, and the closing
						// loops restore the outline if parsing fails.
						pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X
										- 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y - 1, ((System.Windows.Forms.PictureBox)(selectedpic[i]))
										.Width + 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Height + 1);
						Convert.ToInt32(Y.Text);
						((System.Windows.Forms.PictureBox)(selectedpic[i])).Location = new System.Drawing.Point(((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X,
										((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y - (((System.Windows.Forms.PictureBox)(selectedpic[i]))
										.Location.Y - Convert.ToInt32(Y.Text)));
						pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X
										- 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y - 1, ((System.Windows.Forms.PictureBox)(selectedpic[i]))
										.Width + 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Height + 1);
					}
				}
			}
			catch
			{
				MessageBox.Show("Value is wrong");
			}
			for (int i = 0; (i <= (selectedlabels.Count - 1)); i++)
			{
				try
				{
					pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.X
									- 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Height + 1);
					pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.X
									- 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Height + 1);
				}
				catch
				{
					pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.X
									- 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Height + 1);
					pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.X
									- 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Height + 1);

				}
			}
			for (int i = 0; (i <= (selectedpic.Count - 1)); i++)
			{
				pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X
								- 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y - 1, ((System.Windows.Forms.PictureBox)(selectedpic[i]))
								.Width + 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Height + 1);
				pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X
								- 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y - 1, ((System.Windows.Forms.PictureBox)(selectedpic[i]))
								.Width + 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Height + 1);
			}
		}

		/// <summary>
		/// Sets the height of every selected element to H while keeping its top edge. It redraws
		/// all outlines at the end, as W_Leave does.
		/// </summary>
		private void H_Leave(object sender, System.EventArgs e)
		{
			try
			{
				if ((H.Text != ""))
				{
					for (int i = 0; (i <= (selectedlabels.Count - 1)); i++)
					{
						try
						{
							Convert.ToInt32(H.Text);
							pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.Label)(selectedlabels[i]))
											.Location.X - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Height + 1);
							((System.Windows.Forms.Label)(selectedlabels[i])).Height = Convert.ToInt32(H.Text);
							pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.Label)(selectedlabels[i]))
											.Location.X - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Height + 1);
						}
						catch
						{
							Convert.ToInt32(H.Text);
							pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.X
											- 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Height + 1);
							((System.Windows.Forms.DataGridView)(selectedlabels[i])).Height = Convert.ToInt32(H.Text);
							pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.X
											- 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Height + 1);
						}
					}
					for (int i = 0; (i <= (selectedpic.Count - 1)); i++)
					{
						pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X
										- 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y - 1, ((System.Windows.Forms.PictureBox)(selectedpic[i]))
										.Width + 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Height + 1);
						Convert.ToInt32(H.Text);
						// Only picture boxes get this range check. A negative height such as -5
						// throws this exception, which the outer catch turns into the message, and
						// the closing loops restore the outline already erased in white. Zero
						// passes the check.
						System.Exception XX = new System.Exception();
						if (Convert.ToInt32(H.Text) < 0)
						{
							throw XX;
						}
						((System.Windows.Forms.PictureBox)(selectedpic[i])).Height = Convert.ToInt32(H.Text);
						pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X
										- 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y - 1, ((System.Windows.Forms.PictureBox)(selectedpic[i]))
										.Width + 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Height + 1);
					}
				}
			}
			catch
			{
				MessageBox.Show("Value is wrong");

			}
			for (int i = 0; (i <= (selectedlabels.Count - 1)); i++)
			{
				try
				{
					pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.X
									- 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Height + 1);
					pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.X
									- 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.Label)(selectedlabels[i])).Height + 1);
				}
				catch
				{
					pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.X
									- 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Height + 1);
					pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.X
									- 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Location.Y - 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Width + 1, ((System.Windows.Forms.DataGridView)(selectedlabels[i])).Height + 1);
				}
			}
			for (int i = 0; (i <= (selectedpic.Count - 1)); i++)
			{
				pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X
								- 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y - 1, ((System.Windows.Forms.PictureBox)(selectedpic[i]))
								.Width + 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Height + 1);
				pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.X
								- 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Location.Y - 1, ((System.Windows.Forms.PictureBox)(selectedpic[i]))
								.Width + 1, ((System.Windows.Forms.PictureBox)(selectedpic[i])).Height + 1);
			}
		}

		/// <summary>
		/// Copies the typed text into the selected element only when exactly one element is
		/// selected, so several labels never receive the same text at once. A grid fails the Label
		/// cast and is skipped by the empty catch. Picture boxes are not touched here.
		/// </summary>
		private void itemTextBox_Leave(object sender, System.EventArgs e)
		{
			if ((selectedlabels.Count == 1))
			{
				try
				{
					for (int i = 0; (i <= (selectedlabels.Count - 1)); i++)
					{
						try
						{
							((System.Windows.Forms.Label)(selectedlabels[i])).Text = itemTextBox.Text;
						}
						catch
						{
						}
					}
				}
				catch
				{
					MessageBox.Show("Value is wrong");
				}
			}
		}

		/// <summary>
		/// Maps a combo index to an alignment in three rows (top, middle, bottom), each ordered
		/// right, centre, left: 4 gives MiddleCenter and 6 gives BottomRight. Any other value,
		/// including -1 from a combo with nothing selected, falls back to MiddleCenter.
		/// </summary>
		private System.Drawing.ContentAlignment GetTextAlignment(int al)
		{
			switch (al)
			{
				case 0:
					return System.Drawing.ContentAlignment.TopRight;
				case 1:
					return System.Drawing.ContentAlignment.TopCenter;
				case 2:
					return System.Drawing.ContentAlignment.TopLeft;
				case 3:
					return System.Drawing.ContentAlignment.MiddleRight;
				case 4:
					return System.Drawing.ContentAlignment.MiddleCenter;
				case 5:
					return System.Drawing.ContentAlignment.MiddleLeft;
				case 6:
					return System.Drawing.ContentAlignment.BottomRight;
				case 7:
					return System.Drawing.ContentAlignment.BottomCenter;
				case 8:
					return System.Drawing.ContentAlignment.BottomLeft;
				default:
					return System.Drawing.ContentAlignment.MiddleCenter;
			}
		}

		/// <summary>
		/// Applies the chosen alignment to each selected label and sets CouponD.TextAlign to the
		/// raw index, which GetTextAlignment maps back later. GetDataFromObject runs before the
		/// Label cast. For a grid the cast throws, so TextAlign is not set and the error is
		/// swallowed.
		/// </summary>
		private void TextAComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			for (int i = 0; (i <= (selectedlabels.Count - 1)); i++)
			{
				try
				{
					CouponD = GetDataFromObject(selectedlabels[i]);
					((System.Windows.Forms.Label)(selectedlabels[i])).TextAlign = GetTextAlignment(TextAComboBox.SelectedIndex);
					CouponD.TextAlign = TextAComboBox.SelectedIndex;
				}
				catch
				{
				}
			}
		}

		private void tabPage2_Click(object sender, System.EventArgs e)
		{
		}

		private void CouponDesign_PreviewKeyDown(
					  object sender,
					  System.Windows.Forms.PreviewKeyDownEventArgs e)
		{
		}

		private void panel3_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void tableLayoutPanel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void AlignLeft_MouseUp(object sender, System.EventArgs e)
		{
		}

		private void listView1_SelectedIndexChanged(
					  object sender,
					  System.EventArgs e)
		{
		}

		private void pageHeightBox_Enter(object sender, System.EventArgs e)
		{
		}

		private void ValueFComboBox_SelectedIndexChanged(
					  object sender,
					  System.EventArgs e)
		{
			// Copies the chosen format into CouponD for every selected element, labels and grids
			// alike, since no cast is involved. With nothing selected, SelectedItem is null and
			// the ToString call throws into the empty catch, so nothing is written.
			for (int i = 0; (i <= (selectedlabels.Count - 1)); i++)
			{
				try
				{
					CouponD = GetDataFromObject(selectedlabels[i]);
					CouponD.ValueFormat = ValueFComboBox.SelectedItem.ToString();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Handles formats typed into the combo rather than picked, copying the raw text into
		/// CouponD for each selected element.
		/// </summary>
		private void ValueFComboBox_TextChanged(object sender, System.EventArgs e)
		{
			for (int i = 0; (i <= (selectedlabels.Count - 1)); i++)
			{
				try
				{
					CouponD = GetDataFromObject(selectedlabels[i]);
					CouponD.ValueFormat = ValueFComboBox.Text.ToString();
				}
				catch
				{
				}
			}
		}

		#endregion

		#region BarcodeProperties	
		/// <summary>
		/// Puts the barcode controls into their starting state. Each assignment can raise the
		/// change handlers below, which reach WhenChangeBarcodeProp. If no selected picture box has
		/// Type 8, those handlers change nothing.
		/// </summary>
		private void BarcodeProp_SetDefault()
		{
			//Set default properties
			chkGenerateLabel.Checked = true;
			// The index is chosen by position, so it depends on the order of cbEncodeType's items.
			cbEncodeType.SelectedIndex = 17;
			cbBarcodeAlign.SelectedIndex = 0;
			cbLabelLocation.SelectedIndex = 0;

			//Set image array to list
			cbRotateFlip.DataSource = Enum.GetNames(typeof(System.Drawing.RotateFlipType));

			//Select an item == RotateNoneFlipNone
			int index = 0;
			// Searches by name, ignoring case, because the list is built from the enum names at
			// run time. If no name matched, index would equal the item count, and setting
			// SelectedIndex to it would throw.
			foreach (object item in cbRotateFlip.Items)
			{
				if (item.ToString().Trim().ToLower() == "rotatenoneflipnone")
					break;
				index += 1;
			}
			cbRotateFlip.SelectedIndex = index;
			// These buttons only show colours; GetBarcodeImage always draws black bars on white.
			btnBackColor.BackColor = System.Drawing.Color.White;
			btnForeColor.BackColor = System.Drawing.Color.Black;
			// This sample value feeds itemTextBox, which readBarcodePropFromInterface later copies
			// into StrValue.
			itemTextBox.Text = "10001";
		}

		/// <summary>
		/// Builds a barcode image from a data row alone, without reading the controls. Size comes
		/// from W and H, alignment from TextAlign, symbology from the text in FontName, label
		/// visibility from ValueType, and orientation from ValueFormat parsed as a RotateFlipType
		/// name. Returns null when the symbology name is unknown, StrValue is null, or parsing or
		/// encoding fails; every one of these cases except a null StrValue shows a message box.
		/// </summary>
		private System.Drawing.Image GetBarcodeImage(DataAccess.CouponDataRow cdr)
		{
			System.Drawing.Image retValue = null;
			BarcodeLib.Barcode objB = new BarcodeLib.Barcode();
			// Clears earlier error marks on the form before the new attempt.
			errorProvider1.Clear();

			// width of generated barcode(in pixel)
			int width = cdr.W;

			// height of generated barcode(in pixel)
			int height = cdr.H;

			//Set barcode align for generated barcode
			objB.Alignment = BarcodeLib.AlignmentPositions.CENTER;
			// 1 and 2 match the values written by readBarcodePropFromInterface. Everything else is
			// centred.
			switch (cdr.TextAlign)
			{
				case 1:
					objB.Alignment = BarcodeLib.AlignmentPositions.LEFT;
					break;
				case 2:
					objB.Alignment = BarcodeLib.AlignmentPositions.RIGHT;
					break;
				default:
					objB.Alignment = BarcodeLib.AlignmentPositions.CENTER;
					break;
			}

			//Get Encrode type
			BarcodeLib.TYPE encodeType = BarcodeLib.TYPE.UNSPECIFIED;
			// Each case string must match cbEncodeType's item text exactly after trimming, since
			// readBarcodePropFromInterface copies that text into FontName; "Code 128" selects
			// CODE128. An unknown or empty name leaves UNSPECIFIED, shows the prompt and skips
			// encoding below.
			switch (cdr.FontName)
			{
				case "UPC-A":
					encodeType = BarcodeLib.TYPE.UPCA;
					break;
				case "UPC-E":
					encodeType = BarcodeLib.TYPE.UPCE;
					break;
				case "UPC 2 Digit Ext.":
					encodeType = BarcodeLib.TYPE.UPC_SUPPLEMENTAL_2DIGIT;
					break;
				case "UPC 5 Digit Ext.":
					encodeType = BarcodeLib.TYPE.UPC_SUPPLEMENTAL_5DIGIT;
					break;
				case "EAN-13":
					encodeType = BarcodeLib.TYPE.EAN13;
					break;
				case "JAN-13":
					encodeType = BarcodeLib.TYPE.JAN13;
					break;
				case "EAN-8":
					encodeType = BarcodeLib.TYPE.EAN8;
					break;
				case "ITF-14":
					encodeType = BarcodeLib.TYPE.ITF14;
					break;
				case "Codabar":
					encodeType = BarcodeLib.TYPE.Codabar;
					break;
				case "PostNet":
					encodeType = BarcodeLib.TYPE.PostNet;
					break;
				case "Bookland/ISBN":
					encodeType = BarcodeLib.TYPE.BOOKLAND;
					break;
				case "Code 11":
					encodeType = BarcodeLib.TYPE.CODE11;
					break;
				case "Code 39":
					encodeType = BarcodeLib.TYPE.CODE39;
					break;
				case "Code 39 Extended":
					encodeType = BarcodeLib.TYPE.CODE39Extended;
					break;
				case "Code 93":
					encodeType = BarcodeLib.TYPE.CODE93;
					break;
				case "LOGMARS":
					encodeType = BarcodeLib.TYPE.LOGMARS;
					break;
				case "MSI":
					encodeType = BarcodeLib.TYPE.MSI_Mod10;
					break;
				case "Interleaved 2 of 5":
					encodeType = BarcodeLib.TYPE.Interleaved2of5;
					break;
				case "Standard 2 of 5":
					encodeType = BarcodeLib.TYPE.Standard2of5;
					break;
				case "Code 128":
					encodeType = BarcodeLib.TYPE.CODE128;
					break;
				case "Code 128-A":
					encodeType = BarcodeLib.TYPE.CODE128A;
					break;
				case "Code 128-B":
					encodeType = BarcodeLib.TYPE.CODE128B;
					break;
				case "Code 128-C":
					encodeType = BarcodeLib.TYPE.CODE128C;
					break;
				case "Telepen":
					encodeType = BarcodeLib.TYPE.TELEPEN;
					break;
				case "FIM":
					encodeType = BarcodeLib.TYPE.FIM;
					break;
				case "Pharmacode":
					encodeType = BarcodeLib.TYPE.PHARMACODE;
					break;
				default:
					MessageBox.Show("Please specify the encoding type.");
					break;
			}

			//START : Generate barcode image
			try
			{
				// Only a recognised symbology is encoded; otherwise retValue stays null.
				if (encodeType != BarcodeLib.TYPE.UNSPECIFIED)
				{
					//Generate label (shows label or not)
					objB.IncludeLabel = cdr.ValueType == 1 ? true : false;

					//Init Rotate Flip
					objB.RotateFlipType = (System.Drawing.RotateFlipType)Enum.Parse(typeof(System.Drawing.RotateFlipType), cdr.ValueFormat, true);

					// The label position is fixed here; no row field feeds it.
					objB.LabelPosition = BarcodeLib.LabelPositions.BOTTOMCENTER;

					// A null value yields no image and no message. Surrounding spaces are trimmed
					// before encoding, so " 10001 " is encoded as 10001.
					if (cdr.StrValue != null)
					{
						//Generate barcode
						retValue = objB.Encode(encodeType, cdr.StrValue.Trim(),
							System.Drawing.Color.Black, System.Drawing.Color.White, width, height);
					}
				}
			}
			catch (System.Exception ex)
			{
				// Exceptions from Enum.Parse on ValueFormat or from Encode end up here, leaving
				// retValue null.
				MessageBox.Show(ex.Message);
			}
			//END : Generate barcode image

			//Return generated barcode image
			return retValue;
		}

		/// <summary>
		/// Copies the barcode controls into a data row. The ref parameter lets it write into the
		/// caller's variable, such as cod.CouD. ValueFormat receives the rotate-flip name that
		/// GetBarcodeImage parses back. Every combo must have a selection, because a null
		/// SelectedItem makes ToString throw and this method has no catch.
		/// </summary>
		private void readBarcodePropFromInterface(ref DataAccess.CouponDataRow cdr)
		{
			//Get font name (encode type)
			cdr.FontName = cbEncodeType.SelectedItem.ToString().Trim();

			//Get text alignment
			switch (cbBarcodeAlign.SelectedItem.ToString().Trim().ToLower())
			{
				// These values must stay in step with the switch in GetBarcodeImage and
				// WriteBarcodePropToInterface.
				case "left":
					// An item " Left " trims and lowercases to "left" and stores 1. Anything other
					// than left or right, centre included, stores 0.
					cdr.TextAlign = 1;
					break;
				case "right":
					cdr.TextAlign = 2;
					break;
				default:
					cdr.TextAlign = 0;
					break;
			}

			//Get generate label 
			cdr.ValueType = chkGenerateLabel.Checked ? 1 : 0;

			//Get RotateFlipType
			cdr.ValueFormat = cbRotateFlip.SelectedItem.ToString();

			//Get barcode value
			cdr.StrValue = itemTextBox.Text;
		}

		/// <summary>
		/// Loads a data row into the barcode controls; it is the reverse of
		/// readBarcodePropFromInterface.
		/// </summary>
		private void WriteBarcodePropToInterface(DataAccess.CouponDataRow cdr)
		{
			// Each assignment below raises a change event; writingBarcodeProp keeps
			// WhenChangeBarcodeProp from reading the half-written controls back into the row.
			writingBarcodeProp = true;
			//Set font name (encode type)
			cbEncodeType.SelectedItem = cdr.FontName;

			//Set text alignment
			switch (cdr.TextAlign)
			{
				// The combo indices 1 and 2 are assumed to be the "left" and "right" entries, so
				// the round trip with readBarcodePropFromInterface holds.
				case 1:
					cbBarcodeAlign.SelectedIndex = 1;
					break;
				case 2:
					cbBarcodeAlign.SelectedIndex = 2;
					break;
				default:
					// Index 0 covers TextAlign 0 and any value other than 1 and 2.
					cbBarcodeAlign.SelectedIndex = 0;
					break;
			}

			//Set generate label 
			chkGenerateLabel.Checked = cdr.ValueType == 1 ? true : false;

			//Set RotateFlipType
			cbRotateFlip.SelectedItem = cdr.ValueFormat;

			//Set barcode value
			itemTextBox.Text = cdr.StrValue;
			// Cleared only after the last control is set, so the guard spans every change event
			// raised above.
			writingBarcodeProp = false;
		}

		/// <summary>
		/// True only while WriteBarcodePropToInterface fills the controls; WhenChangeBarcodeProp
		/// checks it.
		/// </summary>
		private bool writingBarcodeProp;

		/// <summary>
		/// Each barcode control's change event runs WhenChangeBarcodeProp, so any edit re-renders
		/// the selected barcodes at once.
		/// </summary>
		private void cbEncodeType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			WhenChangeBarcodeProp();
		}

		/// <summary>
		/// Reads the controls into the row of each selected element whose Type is 8, then replaces
		/// its picture with a new image from GetBarcodeImage. Other picture boxes are left alone.
		/// With several barcodes selected, all of them receive the same settings and the same value
		/// from itemTextBox.
		/// </summary>
		private void WhenChangeBarcodeProp()
		{
			// selectedpic may be null before any selection, and the guard flag stops work while a
			// row is being loaded into the controls.
			if (selectedpic != null && !writingBarcodeProp)
			{
				foreach (object pic in selectedpic)
				{
					DataAccess.CouponObjectData cod = getcouponobjectfromO(pic);
					if (cod.CouD.Type == 8)
					{
						readBarcodePropFromInterface(ref cod.CouD);
						// The old image is disposed only after the new one is assigned, so the
						// PictureBox never shows a disposed image. A null from GetBarcodeImage
						// leaves the box blank.
						System.Drawing.Image old = ((System.Windows.Forms.PictureBox)cod.Obj).Image;
						((System.Windows.Forms.PictureBox)cod.Obj).Image = GetBarcodeImage(cod.CouD);
						if (old != null)
							old.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// A new orientation is written into ValueFormat and the image is rebuilt.
		/// </summary>
		private void cbRotateFlip_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			WhenChangeBarcodeProp();
		}

		/// <summary>
		/// Toggling the label flag stores 1 or 0 in ValueType before the image is rebuilt.
		/// </summary>
		private void chkGenerateLabel_CheckedChanged(object sender, System.EventArgs e)
		{
			WhenChangeBarcodeProp();
		}

		/// <summary>
		/// A new alignment is stored as 0, 1 or 2 in TextAlign before the image is rebuilt.
		/// </summary>
		private void cbBarcodeAlign_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			WhenChangeBarcodeProp();
		}
		#endregion
	}

}
