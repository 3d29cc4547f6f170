/*
 * Spreads apart or squeezes together the selected controls on the coupon design surface, along the
 * horizontal axis only. Each of the two click handlers walks the selected labels, which may also
 * hold grids, and then the selected pictures. One item is kept still as an anchor, and every other
 * item moves by an offset that grows by 10 pixels for each item moved. Both handlers share the
 * form's selection lists, its anchor reference and the page drawing surface, and each moved
 * control's outline is redrawn so it follows the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        /// <summary>
        /// Moves each non-anchor selected item left by a growing step, so the gap between items
        /// that follow one another in list order shrinks by 10 pixels. Example with no
        /// selectedfirst, labels A, B, C and then picture P: A stays, B moves left 10, C moves left
        /// 20 and P moves left 30.
        /// </summary>
        private void decreasehorizontalspacing_Click(object sender, EventArgs e)
        {
            // The offset for the next item moved. It grows only when an item actually moves, so
            // skipping the anchor leaves no jump in the sequence. The value carries on into the
            // picture loop.
            int x = 10;
            for (int i = 0; i < selectedlabels.Count; i++)
            {
                // With no explicit anchor, the first entry of the label list stays still. If that
                // list is empty, the loop body never runs, so selectedlabels[0] is never read.
                if (selectedfirst == null)
                {

                    // The Label cast throws when the item is not a Label. The cast runs while the
                    // arguments of the first DrawRectangle are built, so nothing has been drawn or
                    // moved yet when control reaches the catch. The catch repeats the same steps
                    // with the item treated as a DataGridView.
                    try
                    {
                        if (selectedlabels[i] != selectedlabels[0])
                        {
                            // Paints over the old outline in white before the move, so no outline
                            // stays behind at the old place. The rectangle runs from X-1 to
                            // X+Width and from Y-1 to Y+Height, which is one pixel outside the
                            // control on every side.
                            pageGraphics.DrawRectangle(Pens.White,

((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1,

((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            ((Label)selectedlabels[i]).Location =
new Point(((Label)selectedlabels[i]).Location.X - x,
((Label)selectedlabels[i]).Location.Y);
                            // Draws the black outline at the new place. It must come after the
                            // Location assignment, because it reads the moved coordinates.
                            pageGraphics.DrawRectangle(Pens.Black,

((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1,
((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            // The step grows only after a move, giving offsets of 10, 20, 30 and
                            // so on for the moved items in order.
                            x = x + 10;
                        }
                    }
                    catch
                    {
                        // Same anchor test as in the try block, so a grid that is the first entry
                        // also stays still.
                        if (selectedlabels[i] != selectedlabels[0])
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Location = new Point(((DataGridView)selectedlabels[i]).Location.X - x, ((DataGridView)selectedlabels[i]).Location.Y);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            x = x + 10;
                        }
                    }
                }

                else
                {
                    try
                    {
                        // With an explicit anchor, every other label moves, including
                        // selectedlabels[0] when it is not the anchor.
                        if (selectedlabels[i] != selectedfirst)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            ((Label)selectedlabels[i]).Location = new Point(((Label)selectedlabels[i]).Location.X - x, ((Label)selectedlabels[i]).Location.Y);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            x = x + 10;
                        }
                    }
                    catch
                    {
                        if (selectedlabels[i] != selectedfirst)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Location = new Point(((DataGridView)selectedlabels[i]).Location.X - x, ((DataGridView)selectedlabels[i]).Location.Y);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            x = x + 10;
                        }
                    }
                }
            }
            // Pictures continue with the offset left over from the label loop, so each one moves
            // further than the last moved label. They are compared only with selectedfirst. When
            // it is null, the label-list anchor does not apply here, and every picture moves.
            for (int i = 0; i < selectedpic.Count; i++)
            {
                // Items that are not the anchor get the same erase, move and redraw steps as the
                // labels.
                if (selectedpic[i] != selectedfirst)
                {
                    pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i]).Location.X - x, ((PictureBox)selectedpic[i]).Location.Y);
                    pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    x = x + 10;
                }
            }
        }
        /// <summary>
        /// Mirrors the decrease handler but adds the offset, so the gaps between items that follow
        /// one another grow by 10 pixels. Example: the anchor stays at X=100, the next label moves
        /// from X=200 to 210, and the one after moves from X=300 to 320.
        /// </summary>
        private void Increasehorizontalspacing_Click(object sender, EventArgs e)
        {
            // Same growing offset rule as the decrease handler. It starts at 10 and rises only
            // after each moved item.
            int x = 10;
            for (int i = 0; i < this.selectedlabels.Count; i++)
            {
                if (this.selectedfirst == null)
                {
                    // Same cast fallback as before: a failed Label cast throws before anything is
                    // drawn, and the item is handled as a DataGridView.
                    try
                    {
                        if (this.selectedlabels[i] != this.selectedlabels[0])
                        {
                            // Paints the old outline white, then moves the label right and redraws
                            // the outline black at the new coordinates.
                            this.pageGraphics.DrawRectangle(Pens.White, ((Label)this.selectedlabels[i]).Location.X - 1, ((Label)this.selectedlabels[i]).Location.Y - 1, ((Label)this.selectedlabels[i]).Width + 1, ((Label)this.selectedlabels[i]).Height + 1);
                            ((Label)this.selectedlabels[i]).Location = new Point(((Label)this.selectedlabels[i]).Location.X + x, ((Label)this.selectedlabels[i]).Location.Y);
                            this.pageGraphics.DrawRectangle(Pens.Black, ((Label)this.selectedlabels[i]).Location.X - 1, ((Label)this.selectedlabels[i]).Location.Y - 1, ((Label)this.selectedlabels[i]).Width + 1, ((Label)this.selectedlabels[i]).Height + 1);
                            x += 10;
                        }
                    }
                    catch
                    {
                        if (this.selectedlabels[i] != this.selectedlabels[0])
                        {
                            this.pageGraphics.DrawRectangle(Pens.White, ((DataGridView)this.selectedlabels[i]).Location.X - 1, ((DataGridView)this.selectedlabels[i]).Location.Y - 1, ((DataGridView)this.selectedlabels[i]).Width + 1, ((DataGridView)this.selectedlabels[i]).Height + 1);
                            ((DataGridView)this.selectedlabels[i]).Location = new Point(((DataGridView)this.selectedlabels[i]).Location.X + x, ((DataGridView)this.selectedlabels[i]).Location.Y);
                            this.pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)this.selectedlabels[i]).Location.X - 1, ((DataGridView)this.selectedlabels[i]).Location.Y - 1, ((DataGridView)this.selectedlabels[i]).Width + 1, ((DataGridView)this.selectedlabels[i]).Height + 1);
                            x += 10;
                        }
                    }
                }
                else
                {
                    try
                    {
                        // With an explicit anchor, only that control stays still, wherever it sits
                        // in the list.
                        if (this.selectedlabels[i] != this.selectedfirst)
                        {
                            this.pageGraphics.DrawRectangle(Pens.White, ((Label)this.selectedlabels[i]).Location.X - 1, ((Label)this.selectedlabels[i]).Location.Y - 1, ((Label)this.selectedlabels[i]).Width + 1, ((Label)this.selectedlabels[i]).Height + 1);
                            ((Label)this.selectedlabels[i]).Location = new Point(((Label)this.selectedlabels[i]).Location.X + x, ((Label)this.selectedlabels[i]).Location.Y);
                            this.pageGraphics.DrawRectangle(Pens.Black, ((Label)this.selectedlabels[i]).Location.X - 1, ((Label)this.selectedlabels[i]).Location.Y - 1, ((Label)this.selectedlabels[i]).Width + 1, ((Label)this.selectedlabels[i]).Height + 1);
                            x += 10;
                        }
                    }
                    catch
                    {
                        if (this.selectedlabels[i] != this.selectedfirst)
                        {
                            this.pageGraphics.DrawRectangle(Pens.White, ((DataGridView)this.selectedlabels[i]).Location.X - 1, ((DataGridView)this.selectedlabels[i]).Location.Y - 1, ((DataGridView)this.selectedlabels[i]).Width + 1, ((DataGridView)this.selectedlabels[i]).Height + 1);
                            ((DataGridView)this.selectedlabels[i]).Location = new Point(((DataGridView)this.selectedlabels[i]).Location.X + x, ((DataGridView)this.selectedlabels[i]).Location.Y);
                            this.pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)this.selectedlabels[i]).Location.X - 1, ((DataGridView)this.selectedlabels[i]).Location.Y - 1, ((DataGridView)this.selectedlabels[i]).Width + 1, ((DataGridView)this.selectedlabels[i]).Height + 1);
                            x += 10;
                        }
                    }
                }
            }
            // Pictures pick up the offset after the labels and skip only selectedfirst. When no
            // anchor is set, all of them move right.
            for (int i = 0; i < this.selectedpic.Count; i++)
            {
                if (this.selectedpic[i] != this.selectedfirst)
                {
                    this.pageGraphics.DrawRectangle(Pens.White, ((PictureBox)this.selectedpic[i]).Location.X - 1, ((PictureBox)this.selectedpic[i]).Location.Y - 1, ((PictureBox)this.selectedpic[i]).Width + 1, ((PictureBox)this.selectedpic[i]).Height + 1);
                    ((PictureBox)this.selectedpic[i]).Location = new Point(((PictureBox)this.selectedpic[i]).Location.X + x, ((PictureBox)this.selectedpic[i]).Location.Y);
                    this.pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)this.selectedpic[i]).Location.X - 1, ((PictureBox)this.selectedpic[i]).Location.Y - 1, ((PictureBox)this.selectedpic[i]).Width + 1, ((PictureBox)this.selectedpic[i]).Height + 1);
                    x += 10;
                }
            }
        }
    }
}
