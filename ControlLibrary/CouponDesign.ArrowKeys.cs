/*
 * Lets the keyboard nudge the selected elements of a coupon layout one pixel at a time: arrow keys
 * move them, and arrow keys with Ctrl held resize them. Text_PreviewKeyDown walks two selection
 * lists, selectedlabels (Labels or DataGridViews) and selectedpic (PictureBoxes). For each element
 * it paints the old outline white on pageGraphics, changes the control, then paints the new
 * outline black. Moves stop three pixels inside pagePanel on every side, while the resize steps
 * check no bounds. Each element that changes also adds or subtracts one on the matching CouponD
 * field: X, Y, W or H.
 */
using Business;
using DataAccess;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Windows.Forms;

namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        /// <summary>
        /// Raised as a preview of each key press on the control it is attached to, before the
        /// normal KeyDown. Only the four arrow keys do anything; any other key falls through all
        /// four checks and leaves the controls, the outlines and CouponD untouched. The Ctrl test
        /// reads the form's ModifierKeys, which is the keyboard state when the handler runs, rather
        /// than e.Modifiers.
        /// </summary>
        private void Text_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Left: without Ctrl, each selected element moves one pixel left. With Ctrl, each is
            // narrowed by one pixel and its left edge stays where it is.
            if (e.KeyCode == Keys.Left)
            {
            //Left


                for (int i = 0; i < selectedlabels.Count; i++)
                {
                    // Items in selectedlabels can be a Label or a DataGridView. The Label cast is
                    // tried first; for a DataGridView it throws InvalidCastException before
                    // anything is drawn or changed, and the catch repeats the same step with a
                    // DataGridView cast.
                    try
                    {
                        if ((ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            // The outline sits one pixel outside the control. For a label at X =
                            // 10 with width 50, covering pixels 10 to 59, the rectangle runs from
                            // 9 to 9 + 51 = 60. It is painted white before the size changes
                            // because afterwards the old width is gone and the same rectangle can
                            // no longer be rebuilt.
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            ((Label)selectedlabels[i]).Size = new System.Drawing.Size(((Label)selectedlabels[i]).Size.Width - 1, ((Label)selectedlabels[i]).Size.Height);
                            // The black outline is drawn from the new size, so its right side now
                            // sits one pixel further left than the white one just painted.
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            // CouponD.W drops by one for every element resized here, so with three
                            // elements selected it drops by three in one key press.
                            CouponD.W = CouponD.W - 1;
                        }
                        else
                        {
                            // X > 3 is the left margin. An element at X = 4 moves to 3, while one
                            // already at 3 stays, with no outline drawn and CouponD.X unchanged.
                            if (((Label)selectedlabels[i]).Location.X > 3)
                            {
                                // White goes first, at the old position. The new black outline
                                // only partly overlaps the old one, and the old right column would
                                // otherwise stay black.
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                ((Label)selectedlabels[i]).Location = new System.Drawing.Point(((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                // CouponD.X changes only when the element actually moves, so an
                                // element held at the margin leaves it as it is.
                                CouponD.X = CouponD.X - 1;
                            }
                        }

                    }
                    catch
                    {

                        // Reached for a DataGridView in selectedlabels. The steps mirror the Label
                        // branch above, with the same outline, margin and CouponD updates.
                        if ((ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Size = new System.Drawing.Size(((DataGridView)selectedlabels[i]).Size.Width - 1, ((DataGridView)selectedlabels[i]).Size.Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            CouponD.W = CouponD.W - 1;
                        }
                        else
                        {
                            // Grids share the same left margin, X > 3.
                            if (((DataGridView)selectedlabels[i]).Location.X > 3)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                ((DataGridView)selectedlabels[i]).Location = new System.Drawing.Point(((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                CouponD.X = CouponD.X - 1;
                            }
                        }
                    }


                }





                // PictureBoxes are kept in their own list, selectedpic, and are cast directly with
                // no fallback, then run through the same shrink-or-move step. All labels and grids
                // are handled before any picture.
                for (int i = 0; i < selectedpic.Count; i++)
                {


                    if ((ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        ((PictureBox)selectedpic[i]).Size = new System.Drawing.Size(((PictureBox)selectedpic[i]).Size.Width - 1, ((PictureBox)selectedpic[i]).Size.Height);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        CouponD.W = CouponD.W - 1;
                    }
                    else
                    {

                       // The left margin for pictures is the same three pixels.
                       if (((PictureBox)selectedpic[i]).Location.X > 3)
                        {



                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            ((PictureBox)selectedpic[i]).Location = new System.Drawing.Point(((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y);
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            // With one label and one picture selected and both free to move,
                            // CouponD.X goes down by two for this key press.
                            CouponD.X = CouponD.X - 1;
                        }
                    }
                }

            }
            // Up mirrors Left on the vertical axis. Ctrl shortens the height by one with the top
            // edge fixed; otherwise the element moves up by one while Y stays above 3. The four
            // key checks are separate ifs, but e.KeyCode holds a single key, so at most one block
            // runs.
            if (e.KeyCode == Keys.Up)
            {
                //Up
                for (int i = 0; i < selectedlabels.Count; i++)
                {
                    // This block uses the same Label-then-DataGridView fallback as Left. Any
                    // exception raised in the Label path sends the element to the grid path in the
                    // catch.
                    try
                    {
                        if ((ModifierKeys & Keys.Control) == Keys.Control)
                        {

                            // The outline is cleared at the old height. After the resize, the
                            // bottom of the black outline is one row higher, and the row below it
                            // has just been painted white.
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            ((Label)selectedlabels[i]).Size = new System.Drawing.Size(((Label)selectedlabels[i]).Size.Width, ((Label)selectedlabels[i]).Size.Height - 1);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            // CouponD.H follows the height change, one per element resized.
                            CouponD.H = CouponD.H - 1;
                        }
                        else
                        {
                            // Top margin: at Y = 4 the element moves to 3; at Y = 3 it stays and
                            // nothing is drawn.
                            if (((Label)selectedlabels[i]).Location.Y > 3)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                ((Label)selectedlabels[i]).Location = new System.Drawing.Point(((Label)selectedlabels[i]).Location.X, ((Label)selectedlabels[i]).Location.Y - 1);
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                // CouponD.Y falls by one per element that moves; elements held at
                                // the margin do not count.
                                CouponD.Y = CouponD.Y - 1;
                            }
                        }

                    }
                    catch
                    {

                        // This is the grid branch for Up, with the same steps as the Label branch
                        // but with DataGridView casts.
                        if ((ModifierKeys & Keys.Control) == Keys.Control)
                        {

                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Size = new System.Drawing.Size(((DataGridView)selectedlabels[i]).Size.Width, ((DataGridView)selectedlabels[i]).Size.Height - 1);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            CouponD.H = CouponD.H - 1;
                        }
                        else
                        {
                            // Grids use the same top margin, Y > 3.
                            if (((DataGridView)selectedlabels[i]).Location.Y > 3)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                ((DataGridView)selectedlabels[i]).Location = new System.Drawing.Point(((DataGridView)selectedlabels[i]).Location.X, ((DataGridView)selectedlabels[i]).Location.Y - 1);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                CouponD.Y = CouponD.Y - 1;
                            }
                        }
                    }



                }


                // Pictures for Up are handled after every entry of selectedlabels, with the same
                // shorten-or-move choice.
                for (int i = 0; i < selectedpic.Count; i++)
                {

                    if ((ModifierKeys & Keys.Control) == Keys.Control)
                    {

                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        ((PictureBox)selectedpic[i]).Size = new System.Drawing.Size(((PictureBox)selectedpic[i]).Size.Width, ((PictureBox)selectedpic[i]).Size.Height - 1);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        CouponD.H = CouponD.H - 1;
                    }
                    else
                    {
                        // The top margin for pictures is identical to the label check.
                        if (((PictureBox)selectedpic[i]).Location.Y > 3)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            ((PictureBox)selectedpic[i]).Location = new System.Drawing.Point(((PictureBox)selectedpic[i]).Location.X, ((PictureBox)selectedpic[i]).Location.Y - 1);
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            CouponD.Y = CouponD.Y - 1;

                        }
                    }
                }



            }
            // Right: Ctrl widens each element by one pixel. Otherwise each element moves one pixel
            // right while its right edge stays short of the margin.
            if (e.KeyCode == Keys.Right)
            {
                //right
                for (int i = 0; i < selectedlabels.Count; i++)
                {
                    try
                    {
                        // Ctrl+Right grows the width with no check against pagePanel's width, so
                        // resizing can push the element past the right margin that moving
                        // respects.
                        if ((ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            // The white rectangle uses the old width, so it covers exactly the
                            // outline that the wider black one below replaces.
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            ((Label)selectedlabels[i]).Size = new System.Drawing.Size(((Label)selectedlabels[i]).Size.Width + 1, ((Label)selectedlabels[i]).Size.Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            // CouponD.W rises by one per element widened.
                            CouponD.W = CouponD.W + 1;
                        }
                        else
                        {
                            // x is the element's right edge. The move is allowed only while x is
                            // less than pagePanel width minus 3. For example, on a panel 300 wide, an
                            // element at X = 246 with width 50 has x = 296 and can move, while at
                            // X = 247, x = 297 and it stays.
                            int x = ((Label)selectedlabels[i]).Location.X + ((Label)selectedlabels[i]).Size.Width;
                            if (x < pagePanel.Size.Width - 3)
                            {
                                // After the move, the outline starts at the new X - 1, so the old
                                // left column is painted white and not drawn over again.
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                ((Label)selectedlabels[i]).Location = new System.Drawing.Point(((Label)selectedlabels[i]).Location.X + 1, ((Label)selectedlabels[i]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                // Elements stopped at the right margin neither move nor change
                                // CouponD.X, so in a mixed selection the field counts only the
                                // elements that moved.
                                CouponD.X = CouponD.X + 1;
                            }

                        }

                    }
                    catch
                    {
                        // This is the grid branch for Right, mirroring the Label steps, including
                        // the widen with Ctrl.
                        if ((ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Size = new System.Drawing.Size(((DataGridView)selectedlabels[i]).Size.Width + 1, ((DataGridView)selectedlabels[i]).Size.Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            CouponD.W = CouponD.W + 1;
                        }
                        else
                        {
                            // The right edge check for grids uses the same rule, x < pagePanel width
                            // - 3.
                            int x = ((DataGridView)selectedlabels[i]).Location.X + ((DataGridView)selectedlabels[i]).Size.Width;
                            if (x < pagePanel.Size.Width - 3)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                ((DataGridView)selectedlabels[i]).Location = new System.Drawing.Point(((DataGridView)selectedlabels[i]).Location.X + 1, ((DataGridView)selectedlabels[i]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                CouponD.X = CouponD.X + 1;
                            }
                        }
                    }


                }




                // Pictures for Right use the same widen-or-move choice and the same right margin.
                for (int i = 0; i < selectedpic.Count; i++)
                {


                    if ((ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        ((PictureBox)selectedpic[i]).Size = new System.Drawing.Size(((PictureBox)selectedpic[i]).Size.Width + 1, ((PictureBox)selectedpic[i]).Size.Height);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        CouponD.W = CouponD.W + 1;
                    }
                    else
                    {
                        // This is the picture's right edge. On a panel 300 wide, a picture at X =
                        // 200 with width 96 has x = 296 and moves, ending with X + Width = 297,
                        // the furthest a move can reach.
                        int x = ((PictureBox)selectedpic[i]).Location.X + ((PictureBox)selectedpic[i]).Size.Width;
                        if (x < pagePanel.Size.Width - 3)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            ((PictureBox)selectedpic[i]).Location = new System.Drawing.Point(((PictureBox)selectedpic[i]).Location.X + 1, ((PictureBox)selectedpic[i]).Location.Y);
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            CouponD.X = CouponD.X + 1;
                        }

                    }
                }


            }
            // Down is laid out differently. The Ctrl test comes once, before the loops, and the
            // Ctrl branch returns at its end, so the move loops further down run only when Ctrl is
            // not held.
            if (e.KeyCode == Keys.Down)
            {
                //down
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {

                    // Ctrl+Down grows each element's height by one and does not check the panel's
                    // height; the top edge stays where it is.
                    for (int i = 0; i < selectedlabels.Count; i++)
                    {
                        // The Label cast is tried first, with the DataGridView path in the catch,
                        // as in the other blocks.
                        try
                        {

                            // The outline is painted white at the old height before the grow, then
                            // black at the new height, which reaches one row further down.
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            ((Label)selectedlabels[i]).Size = new System.Drawing.Size(((Label)selectedlabels[i]).Size.Width, ((Label)selectedlabels[i]).Size.Height + 1);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            // CouponD.H rises by one per element grown.
                            CouponD.H = CouponD.H + 1;

                        }
                        catch
                        {

                            // This is the grid path of the height grow, with the same white,
                            // resize and black order.
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Size = new System.Drawing.Size(((DataGridView)selectedlabels[i]).Size.Width, ((DataGridView)selectedlabels[i]).Size.Height + 1);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            CouponD.H = CouponD.H + 1;

                        }
                    }




                    // Pictures grow in height the same way, after all labels and grids.
                    for (int i = 0; i < selectedpic.Count; i++)
                    {

                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        ((PictureBox)selectedpic[i]).Size = new System.Drawing.Size(((PictureBox)selectedpic[i]).Size.Width, ((PictureBox)selectedpic[i]).Size.Height + 1);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        CouponD.H = CouponD.H + 1;

                    }


                    // Returning here keeps the same key press from also moving the elements down.
                    return;
                }

                // Without Ctrl, each element in selectedlabels moves down one pixel while its
                // bottom edge stays above the margin.
                for (int i = 0; i < selectedlabels.Count; i++)
                {
                    try
                    {
                        // y is the bottom edge. The move is allowed only while y is less than
                        // pagePanel height minus 3. For example, on a panel 400 high, an element at Y
                        // = 380 with height 16 has y = 396, which is not below 397, so it moves;
                        // at Y = 381, y = 397 and it stops.
                        int y = ((Label)selectedlabels[i]).Location.Y + ((Label)selectedlabels[i]).Size.Height;
                        if (y < pagePanel.Size.Height - 3)
                        {
                            // The old outline is painted white first. The new one is one row
                            // lower, and the old top row stays white.
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            ((Label)selectedlabels[i]).Location = new System.Drawing.Point(((Label)selectedlabels[i]).Location.X, ((Label)selectedlabels[i]).Location.Y + 1);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            // CouponD.Y grows once per element that moves down.
                            CouponD.Y = CouponD.Y + 1;
                        }

                    }
                    catch
                    {
                        // This is the grid version of the bottom-edge check, with the same rule: y
                        // below pagePanel height minus 3.
                        int y = ((DataGridView)selectedlabels[i]).Location.Y + ((DataGridView)selectedlabels[i]).Size.Height;
                        if (y < pagePanel.Size.Height - 3)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Location = new System.Drawing.Point(((DataGridView)selectedlabels[i]).Location.X, ((DataGridView)selectedlabels[i]).Location.Y + 1);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            CouponD.Y = CouponD.Y + 1;
                        }
                    }



                }






                // Pictures move down last, after all of selectedlabels.
                for (int i = 0; i < selectedpic.Count; i++)
                {

                    // The bottom edge is Y plus Height, compared against pagePanel height minus 3.
                    int y = ((PictureBox)selectedpic[i]).Location.Y + ((PictureBox)selectedpic[i]).Size.Height;
                    // The lowest bottom edge a move can reach is pagePanel height minus 3. A
                    // picture whose bottom is one row above that still moves and lands on it.
                    if (y < pagePanel.Size.Height - 3)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        ((PictureBox)selectedpic[i]).Location = new System.Drawing.Point(((PictureBox)selectedpic[i]).Location.X, ((PictureBox)selectedpic[i]).Location.Y + 1);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        // With both selection lists empty, no loop runs, nothing is drawn and
                        // CouponD is left unchanged.
                        CouponD.Y = CouponD.Y + 1;
                    }
                }
            }
        }
    }
}
