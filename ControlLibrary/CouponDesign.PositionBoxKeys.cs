/*
 * Applies typed X, Y, width and height values, left alignment and a border width to every control
 * in the current selection, keeping a one-pixel black outline around each selected control painted
 * through a shared Graphics. Labels and grids sit together in selectedlabels and pictures in
 * selectedpic, and each handler walks both lists in that order. Every move or resize follows the
 * same order: paint the old outline white, change the bounds, then paint the new outline black.
 * The four key handlers act only when Enter is pressed with non-empty text, and a value that fails
 * to parse shows a message box. The border width is written both to a data row fetched per control
 * and to that control's Tag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Resources;
using DataAccess;
using BarcodeLib;
using Business;




namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        /// <summary>
        /// Scratch slot for the data row of the control being handled; BorderWidth_ValueChanged
        /// overwrites it once per item, so afterwards it holds the row of the last item visited
        /// (the last picture, or the last label or grid when no picture is selected).
        /// </summary>
        private DataAccess.CouponDataRow CouponD = null;
        /// <summary>
        /// Selected Label and DataGridView elements. The order matters: index 0 is the anchor for
        /// alignment in AlignLeftsToFirst_Click.
        /// </summary>
        ArrayList selectedlabels = new ArrayList();
        /// <summary>
        /// PictureBox elements of the selection; every handler casts its entries straight to
        /// PictureBox, so only pictures may be added here. Index 0 is the anchor that
        /// AlignLeftsToFirst_Click lines the other pictures up with.
        /// </summary>
        ArrayList selectedpic = new ArrayList();
        /// <summary>
        /// Surface that the selection outlines are drawn on; every handler here draws through it,
        /// so it has to be assigned before any of them runs.
        /// </summary>
        Graphics pageGraphics;

        /// <summary>
        /// Sets the left edge of every selected control to the typed value when Enter is pressed;
        /// both X and Y of the outline follow the moved control. The redraw region at the end sits
        /// outside the Enter check, so every key press in X draws all outlines again, even when
        /// nothing moved.
        /// </summary>
        private void X_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {

                // Any exception raised while moving lands in the outer catch and shows the
                // message; items moved before the failure keep their new position, since nothing
                // is rolled back.
                try
                {

                    // Empty text moves nothing, but the outlines are still drawn again below.
                    if (X.Text != "")
                    {
                        // selectedlabels holds both Label and DataGridView items. Each item is
                        // first cast as a Label, and a failed cast sends it to the catch, which
                        // handles it as a DataGridView.
                        for (int c = 0; c < selectedlabels.Count; c++)
                        {
                            try
                            {
                                // The white rectangle paints over the outline drawn earlier
                                // through pageGraphics, and the black one draws it again at the new bounds.
                                // The outline sits one pixel outside the control, so a control at
                                // (10, 20) sized 50x15 gets a rectangle from (9, 19), 51 wide and
                                // 16 high.
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                                // Parses the text and discards the result, so a non-numeric or
                                // out-of-range entry throws here, after the white erase and before
                                // the location is touched.
                                Convert.ToInt32(X.Text);
                                ((Label)selectedlabels[c]).Location = new Point(((Label)selectedlabels[c]).Location.X - (((Label)selectedlabels[c]).Location.X - Convert.ToInt32(X.Text)), ((Label)selectedlabels[c]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                            }
                            catch
                            {
                                // A Label also reaches this branch when the parse above failed;
                                // casting it to DataGridView then throws, and that exception goes
                                // to the outer catch, which shows the message.
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                                Convert.ToInt32(X.Text);
                                ((DataGridView)selectedlabels[c]).Location = new Point(((DataGridView)selectedlabels[c]).Location.X - (((DataGridView)selectedlabels[c]).Location.X - Convert.ToInt32(X.Text)), ((DataGridView)selectedlabels[c]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                            }
                        }
                        // Pictures are handled after labels and grids, each taking the same X; for
                        // a picture at X = 40 and input 25 the expression is 40 - (40 - 25) = 25.
                        for (int i = 0; i < selectedpic.Count; i++)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            Convert.ToInt32(X.Text);
                            ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i]).Location.X - (((PictureBox)selectedpic[i]).Location.X - Convert.ToInt32(X.Text)), ((PictureBox)selectedpic[i]).Location.Y);
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        }

                    }
                }
                catch
                {
                    // The message is the only feedback for bad input; partially moved items are
                    // left where they are.
                    MessageBox.Show("Value is Wrong");
                }
            }
            #region
            // Paints each outline white and then black at the same bounds, so an outline partly
            // wiped by a neighbouring item's white erase is drawn whole again.
            for (int c = 0; c < selectedlabels.Count; c++)
            {
                try
                {
                    pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                    pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                }
                catch
                {
                    pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                    pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                }
            }
            for (int i = 0; i < selectedpic.Count; i++)
            {
                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
            }
            #endregion
        }
        /// <summary>
        /// Lines up the left edges of the selected elements. Labels and grids take the X of
        /// selectedlabels[0], and pictures take the X of selectedpic[0]. That is why both loops
        /// start at 1: the first item in each list is the anchor and does not move. With one or no
        /// item in a list, nothing in that list moves.
        /// </summary>
        private void AlignLeftsToFirst_Click(object sender, EventArgs e)
        {
            // Each label or grid takes the anchor's X and keeps its own Y; with the anchor at X =
            // 30, an item at (55, 80) moves to (30, 80). The anchor is never moved, so its X stays
            // the same for the whole loop.
            for (int c = 1; c < selectedlabels.Count; c++)
            {
                try
                {
                    // Erases the old outline before the move; if the item is not a Label, the cast
                    // here throws before anything is drawn and the grid branch takes over.
                    pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                    ((Label)selectedlabels[c]).Location = new Point(((Control)selectedlabels[0]).Location.X, ((Label)selectedlabels[c]).Location.Y);
                    pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                }
                catch
                {
                    // The anchor at index 0 is read as a Control, so it may be a label or a grid.
                    pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                    ((DataGridView)selectedlabels[c]).Location = new Point(((Control)selectedlabels[0]).Location.X, ((DataGridView)selectedlabels[c]).Location.Y);
                    pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                }
            }
            // Pictures line up with selectedpic[0] only, so a picture never takes the X of a label
            // or grid anchor.
            for (int i = 1; i < selectedpic.Count; i++)
            {
                // The anchor is cast to PictureBox here, unlike the Control cast used for labels
                // and grids.
                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[0]).Location.X, ((PictureBox)selectedpic[i]).Location.Y);
                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
            }
        }

        /// <summary>
        /// Sets the top edge of every selected control to the typed value on Enter, following the
        /// same erase, move and redraw order as X_KeyDown; the X position of each control is kept.
        /// </summary>
        private void Y_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {

                // A parse failure or a failed cast in both branches ends up in the catch below;
                // items handled earlier keep their new Y.
                try
                {

                    if (Y.Text != "")
                    {
                        // Labels are tried first and grids in the catch; a Label whose parse fails
                        // falls into the grid cast, which throws to the outer catch.
                        for (int c = 0; c < selectedlabels.Count; c++)
                        {
                            try
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                                // Parses and discards the value so bad text throws before the
                                // location changes.
                                Convert.ToInt32(Y.Text);
                                ((Label)selectedlabels[c]).Location = new Point(((Label)selectedlabels[c]).Location.X, ((Label)selectedlabels[c]).Location.Y - (((Label)selectedlabels[c]).Location.Y - Convert.ToInt32(Y.Text)));
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                            }
                            catch
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                                Convert.ToInt32(Y.Text);
                                ((DataGridView)selectedlabels[c]).Location = new Point(((DataGridView)selectedlabels[c]).Location.X, ((DataGridView)selectedlabels[c]).Location.Y - (((DataGridView)selectedlabels[c]).Location.Y - Convert.ToInt32(Y.Text)));
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                            }
                        }
                        // For a picture at Y = 70 and input 20 the new Y is 70 - (70 - 20) = 20,
                        // so the typed value is an absolute position, not an offset.
                        for (int i = 0; i < selectedpic.Count; i++)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            Convert.ToInt32(Y.Text);
                            ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i]).Location.X, ((PictureBox)selectedpic[i]).Location.Y - (((PictureBox)selectedpic[i]).Location.Y - Convert.ToInt32(Y.Text)));
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        }
                    }
                }
                catch
                {
                    // Shown for non-numeric or out-of-range text; the outlines are still drawn
                    // again afterwards.
                    MessageBox.Show("Value is wrong");
                }
                // Unlike X_KeyDown, this redraw pass is inside the Enter block, so other keys in Y
                // draw nothing.
                for (int c = 0; c < selectedlabels.Count; c++)
                {
                    try
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                        pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                    }
                    catch
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                        pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                    }
                }
                for (int i = 0; i < selectedpic.Count; i++)
                {
                    pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                }
            }
        }

        /// <summary>
        /// Sets the width of every selected control on Enter; the location is untouched, so the
        /// left edge stays put and only the right edge moves.
        /// </summary>
        private void W_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {

                try
                {

                    // Empty text changes nothing, but the outlines are still drawn again below.
                    if (W.Text != "")
                    {
                        for (int c = 0; c < selectedlabels.Count; c++)
                        {
                            try
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                                // Parses and discards the value so bad text throws before the
                                // width is set; a width of 80 then gives an outline 81 wide
                                // starting one pixel left of the control.
                                Convert.ToInt32(W.Text);
                                ((Label)selectedlabels[c]).Width = Convert.ToInt32(W.Text);
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                            }
                            catch
                            {
                                // Grids land here, and so does a Label whose parse failed; for
                                // that Label the grid cast throws to the outer catch.
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                                Convert.ToInt32(W.Text);
                                ((DataGridView)selectedlabels[c]).Width = Convert.ToInt32(W.Text);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                            }
                        }
                        // Pictures get the same width after all labels and grids have been
                        // resized.
                        for (int i = 0; i < selectedpic.Count; i++)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            Convert.ToInt32(W.Text);
                            ((PictureBox)selectedpic[i]).Width = Convert.ToInt32(W.Text);
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        }

                    }
                }
                catch
                {
                    // Items resized before a failure keep their new width.
                    MessageBox.Show("Value is wrong");
                }
                // Draws every outline white then black at its current bounds after a resize, so
                // none is left half-erased by a neighbour's white rectangle.
                for (int c = 0; c < selectedlabels.Count; c++)
                {
                    try
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                        pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                    }
                    catch
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                        pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                    }
                }
                for (int i = 0; i < selectedpic.Count; i++)
                {
                    pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                }
            }

        }

        /// <summary>
        /// Sets the height of every selected control on Enter, following the same erase, resize and
        /// redraw order as W_KeyDown; the top edge stays fixed and only the bottom edge moves.
        /// </summary>
        private void H_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {

                // Failures from parsing, from casting, or from the negative-height check below all
                // end in the same message.
                try
                {

                    if (H.Text != "")
                    {
                        for (int c = 0; c < selectedlabels.Count; c++)
                        {
                            try
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                                // Parses and discards the value so bad text throws before the
                                // height is set; a height of 30 gives an outline 31 high.
                                Convert.ToInt32(H.Text);
                                ((Label)selectedlabels[c]).Height = Convert.ToInt32(H.Text);
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                            }
                            catch
                            {
                                // Grids land here, and so does a Label whose parse failed, which
                                // then throws to the outer catch.
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                                Convert.ToInt32(H.Text);
                                ((DataGridView)selectedlabels[c]).Height = Convert.ToInt32(H.Text);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                            }
                        }

                        // Pictures are resized after all labels and grids, so those have already
                        // taken the new height before the picture check below can reject the
                        // value.
                        for (int i = 0; i < selectedpic.Count; i++)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            Convert.ToInt32(H.Text);
                            // Only pictures reject a negative height: a value of -5 throws here
                            // and shows the message, leaving this picture's white erase undrawn
                            // over and its height unchanged.
                            Exception error = new Exception();
                            if (Convert.ToInt32(H.Text) < 0)
                                throw error;
                            ((PictureBox)selectedpic[i]).Height = Convert.ToInt32(H.Text);
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        }

                    }
                }
                catch
                {
                    // Pictures before the one that threw keep their new height.
                    MessageBox.Show("Value is wrong");
                }
                // Draws all outlines again at their final bounds, restoring any that a neighbour's
                // white erase cut into.
                for (int c = 0; c < selectedlabels.Count; c++)
                {
                    try
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                        pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                    }
                    catch
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                        pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                    }
                }
                for (int i = 0; i < selectedpic.Count; i++)
                {
                    pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                }
            }

        }

        /// <summary>
        /// Writes the chosen border width to the data row of each selected control, then stores the
        /// same number in each control's Tag. The data rows are updated for every item before any
        /// Tag is set.
        /// </summary>
        private void BorderWidth_ValueChanged(object sender, EventArgs e)
        {
            // The whole body sits in a catch that ignores every exception, so a failure on any
            // item silently stops the rest; because the Tag loops come after the data-row loops, a
            // failure there leaves every Tag unchanged.
            try
            {
                for (int c = 0; c < selectedlabels.Count; c++)
                {
                    // GetDataFromObject is given the raw list entry, label, grid or picture alike.
                    CouponD = GetDataFromObject(selectedlabels[c]);
                    CouponD.BorderWidth = (int)BorderWidth.Value;
                }
                for (int i = 0; i < selectedpic.Count; i++)
                {
                    CouponD = GetDataFromObject(selectedpic[i]);
                    CouponD.BorderWidth = (int)BorderWidth.Value;
                }
                // Tag holds a boxed int, so code reading it has to unbox it as int. Labels are
                // tried first and grids in the catch.
                for (int c = 0; c < selectedlabels.Count; c++)
                {
                    try
                    {
                        ((Label)selectedlabels[c]).Tag = (int)BorderWidth.Value;
                    }
                    catch
                    {
                        ((DataGridView)selectedlabels[c]).Tag = (int)BorderWidth.Value;
                    }
                }
                // Pictures are cast directly, since selectedpic holds only PictureBox entries.
                for (int i = 0; i < selectedpic.Count; i++)
                {

                    ((PictureBox)selectedpic[i]).Tag = (int)BorderWidth.Value;
                }
            }
            catch
            { }
        }
    }
}
