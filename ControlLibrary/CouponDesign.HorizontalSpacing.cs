using System;
using System.Drawing;
using System.Windows.Forms;


namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        /// <summary>
        /// Moves every selected element except the anchor left by a growing offset. The first moved
        /// element shifts 10, the next 20, then 30, and so on. Each gap between neighbours
        /// therefore narrows by 10 while the anchor stays put.
        /// </summary>
        private void decreasehorizontalspacing_Click(object sender, EventArgs e)
        {
            // Offset for the next moved element. It grows by 10 only when an element actually
            // moves, so the skipped anchor does not use up a step.
            int x = 10;
            for (int i = 0; i < selectedlable.Count; i++)
            {
                // With no chosen anchor, the first selected label or grid is the one that stays in
                // place.
                if (selectedfirst == null)
                {

                    // The list holds both labels and grids. The Label cast in the first statement
                    // throws for a grid before anything is drawn or moved, so the catch block can
                    // redo the whole step as a DataGridView. An element that is neither type
                    // throws again from the catch and leaves the handler.
                    try
                    {
                        if (selectedlable[i] != selectedlable[0])
                        {
                            // Erase the old outline in white before moving. Once Location changes,
                            // the old rectangle can no longer be computed, so this must come
                            // before the move.
                            ob.DrawRectangle(Pens.White,

((Label)selectedlable[i]).Location.X - 1, ((Label)selectedlable[i]).Location.Y - 1,

((Label)selectedlable[i]).Width + 1, ((Label)selectedlable[i]).Height + 1);
                            ((Label)selectedlable[i]).Location =
new Point(((Label)selectedlable[i]).Location.X - x,
((Label)selectedlable[i]).Location.Y);
                            // Redraw the outline at the new position, one pixel outside the
                            // control on each side.
                            ob.DrawRectangle(Pens.Black,

((Label)selectedlable[i]).Location.X - 1, ((Label)selectedlable[i]).Location.Y - 1,
((Label)selectedlable[i]).Width + 1, ((Label)selectedlable[i]).Height + 1);
                            // Each later element moves 10 further than the previous one, so the
                            // spacing changes evenly along the row.
                            x = x + 10;
                        }
                    }
                    catch
                    {
                        if (selectedlable[i] != selectedlable[0])
                        {
                            ob.DrawRectangle(Pens.White, ((DataGridView)selectedlable[i]).Location.X - 1, ((DataGridView)selectedlable[i]).Location.Y - 1, ((DataGridView)selectedlable[i]).Width + 1, ((DataGridView)selectedlable[i]).Height + 1);
                            ((DataGridView)selectedlable[i]).Location = new Point(((DataGridView)selectedlable[i]).Location.X - x, ((DataGridView)selectedlable[i]).Location.Y);
                            ob.DrawRectangle(Pens.Black, ((DataGridView)selectedlable[i]).Location.X - 1, ((DataGridView)selectedlable[i]).Location.Y - 1, ((DataGridView)selectedlable[i]).Width + 1, ((DataGridView)selectedlable[i]).Height + 1);
                            x = x + 10;
                        }
                    }
                }

                else
                {
                    try
                    {
                        if (selectedlable[i] != selectedfirst)
                        {
                            ob.DrawRectangle(Pens.White, ((Label)selectedlable[i]).Location.X - 1, ((Label)selectedlable[i]).Location.Y - 1, ((Label)selectedlable[i]).Width + 1, ((Label)selectedlable[i]).Height + 1);
                            ((Label)selectedlable[i]).Location = new Point(((Label)selectedlable[i]).Location.X - x, ((Label)selectedlable[i]).Location.Y);
                            ob.DrawRectangle(Pens.Black, ((Label)selectedlable[i]).Location.X - 1, ((Label)selectedlable[i]).Location.Y - 1, ((Label)selectedlable[i]).Width + 1, ((Label)selectedlable[i]).Height + 1);
                            x = x + 10;
                        }
                    }
                    catch
                    {
                        if (selectedlable[i] != selectedfirst)
                        {
                            ob.DrawRectangle(Pens.White, ((DataGridView)selectedlable[i]).Location.X - 1, ((DataGridView)selectedlable[i]).Location.Y - 1, ((DataGridView)selectedlable[i]).Width + 1, ((DataGridView)selectedlable[i]).Height + 1);
                            ((DataGridView)selectedlable[i]).Location = new Point(((DataGridView)selectedlable[i]).Location.X - x, ((DataGridView)selectedlable[i]).Location.Y);
                            ob.DrawRectangle(Pens.Black, ((DataGridView)selectedlable[i]).Location.X - 1, ((DataGridView)selectedlable[i]).Location.Y - 1, ((DataGridView)selectedlable[i]).Width + 1, ((DataGridView)selectedlable[i]).Height + 1);
                            x = x + 10;
                        }
                    }
                }
            }
            // x is not reset here. Pictures continue the same sequence after the labels and grids:
            // with two labels moved (10, 20), the first picture moves 30.
            for (int i = 0; i < selectedpic.Count; i++)
            {
                // Pictures are compared only against the chosen anchor.
                if (selectedpic[i] != selectedfirst)
                {
                    ob.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i]).Location.X - x, ((PictureBox)selectedpic[i]).Location.Y);
                    ob.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    x = x + 10;
                }
            }
        }
        /// <summary>
        /// Mirror of the decrease handler. Each non-anchor element moves right by 10, 20, 30 and so
        /// on, so every gap widens by 10.
        /// </summary>
        private void Increasehorizontalspacing_Click(object sender, EventArgs e)
        {
            // Offset for the next moved element. It grows only when an element moves, so the
            // anchor does not take a step.
            int x = 10;
            for (int i = 0; i < this.selectedlable.Count; i++)
            {
                // With no chosen anchor, the first selected label or grid stays in place.
                if (this.selectedfirst == null)
                {
                    // The Label cast throws for a grid before anything is drawn or moved, so the
                    // catch block handles the element as a DataGridView instead.
                    try
                    {
                        if (this.selectedlable[i] != this.selectedlable[0])
                        {
                            // Erase in white at the old position before Location changes,
                            // otherwise the old outline is left behind on the surface.
                            this.ob.DrawRectangle(Pens.White, ((Label)this.selectedlable[i]).Location.X - 1, ((Label)this.selectedlable[i]).Location.Y - 1, ((Label)this.selectedlable[i]).Width + 1, ((Label)this.selectedlable[i]).Height + 1);
                            ((Label)this.selectedlable[i]).Location = new Point(((Label)this.selectedlable[i]).Location.X + x, ((Label)this.selectedlable[i]).Location.Y);
                            this.ob.DrawRectangle(Pens.Black, ((Label)this.selectedlable[i]).Location.X - 1, ((Label)this.selectedlable[i]).Location.Y - 1, ((Label)this.selectedlable[i]).Width + 1, ((Label)this.selectedlable[i]).Height + 1);
                            x += 10;
                        }
                    }
                    catch
                    {
                        if (this.selectedlable[i] != this.selectedlable[0])
                        {
                            this.ob.DrawRectangle(Pens.White, ((DataGridView)this.selectedlable[i]).Location.X - 1, ((DataGridView)this.selectedlable[i]).Location.Y - 1, ((DataGridView)this.selectedlable[i]).Width + 1, ((DataGridView)this.selectedlable[i]).Height + 1);
                            ((DataGridView)this.selectedlable[i]).Location = new Point(((DataGridView)this.selectedlable[i]).Location.X + x, ((DataGridView)this.selectedlable[i]).Location.Y);
                            this.ob.DrawRectangle(Pens.Black, ((DataGridView)this.selectedlable[i]).Location.X - 1, ((DataGridView)this.selectedlable[i]).Location.Y - 1, ((DataGridView)this.selectedlable[i]).Width + 1, ((DataGridView)this.selectedlable[i]).Height + 1);
                            x += 10;
                        }
                    }
                }
                else
                {
                    try
                    {
                        if (this.selectedlable[i] != this.selectedfirst)
                        {
                            this.ob.DrawRectangle(Pens.White, ((Label)this.selectedlable[i]).Location.X - 1, ((Label)this.selectedlable[i]).Location.Y - 1, ((Label)this.selectedlable[i]).Width + 1, ((Label)this.selectedlable[i]).Height + 1);
                            ((Label)this.selectedlable[i]).Location = new Point(((Label)this.selectedlable[i]).Location.X + x, ((Label)this.selectedlable[i]).Location.Y);
                            this.ob.DrawRectangle(Pens.Black, ((Label)this.selectedlable[i]).Location.X - 1, ((Label)this.selectedlable[i]).Location.Y - 1, ((Label)this.selectedlable[i]).Width + 1, ((Label)this.selectedlable[i]).Height + 1);
                            x += 10;
                        }
                    }
                    catch
                    {
                        if (this.selectedlable[i] != this.selectedfirst)
                        {
                            this.ob.DrawRectangle(Pens.White, ((DataGridView)this.selectedlable[i]).Location.X - 1, ((DataGridView)this.selectedlable[i]).Location.Y - 1, ((DataGridView)this.selectedlable[i]).Width + 1, ((DataGridView)this.selectedlable[i]).Height + 1);
                            ((DataGridView)this.selectedlable[i]).Location = new Point(((DataGridView)this.selectedlable[i]).Location.X + x, ((DataGridView)this.selectedlable[i]).Location.Y);
                            this.ob.DrawRectangle(Pens.Black, ((DataGridView)this.selectedlable[i]).Location.X - 1, ((DataGridView)this.selectedlable[i]).Location.Y - 1, ((DataGridView)this.selectedlable[i]).Width + 1, ((DataGridView)this.selectedlable[i]).Height + 1);
                            x += 10;
                        }
                    }
                }
            }
            // Continues the same offset sequence from the label and grid loop, so pictures keep
            // stepping further right after them.
            for (int i = 0; i < this.selectedpic.Count; i++)
            {
                if (this.selectedpic[i] != this.selectedfirst)
                {
                    this.ob.DrawRectangle(Pens.White, ((PictureBox)this.selectedpic[i]).Location.X - 1, ((PictureBox)this.selectedpic[i]).Location.Y - 1, ((PictureBox)this.selectedpic[i]).Width + 1, ((PictureBox)this.selectedpic[i]).Height + 1);
                    ((PictureBox)this.selectedpic[i]).Location = new Point(((PictureBox)this.selectedpic[i]).Location.X + x, ((PictureBox)this.selectedpic[i]).Location.Y);
                    this.ob.DrawRectangle(Pens.Black, ((PictureBox)this.selectedpic[i]).Location.X - 1, ((PictureBox)this.selectedpic[i]).Location.Y - 1, ((PictureBox)this.selectedpic[i]).Width + 1, ((PictureBox)this.selectedpic[i]).Height + 1);
                    x += 10;
                }
            }
        }
    }
}
