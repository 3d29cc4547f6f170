/*
 * Stacks the selected controls on a coupon design page into one gapless column, saves the design,
 * and redraws selection frames. The methods share state: selectedfirst is the anchor,
 * selectedlabels holds labels and grids, selectedpic holds pictures, selectedlast is the lowest
 * control placed so far, and pageGraphics is the surface the frames are drawn on. Stacking moves
 * the anchor to the front of its list, places labels and grids first, then hangs pictures beneath
 * them. Each move paints the old frame white, sets the new Location, then draws a black frame at
 * the new bounds. Saving picks one of two routines from the button's Tag and then writes a log
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using DataAccess;
using Business;

namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        #region

        /// <summary>
        /// Stacks the selection into a vertical column. The anchor is moved to the front of its
        /// list and never moves itself. Each later item takes the previous item's X and sits
        /// directly under it. Labels and grids come first from selectedlabels. Pictures follow in
        /// selectedpic, placed under the last label or grid.
        /// </summary>
        private void removeverticalspacing_Click(object sender, EventArgs e)
        {
            // The anchor's type picks the path. A Label or DataGridView anchor stacks labels and
            // grids, then pictures. Any other anchor goes to the else branch and stacks only
            // pictures. Because `is` is false for null, a null selectedfirst also takes the else
            // branch.
            if (selectedfirst is Label || selectedfirst is DataGridView)
            {

                if (selectedfirst != null)
                {
                    if (selectedfirst is Label || selectedfirst is DataGridView)
                    {
                        // Remove followed by Insert(0) moves the anchor to index 0 without
                        // duplicating it. If the anchor was absent, Remove does nothing and Insert
                        // still adds it, so selectedlabels has at least one entry when index 0 is
                        // read below.
                        selectedlabels.Remove(selectedfirst);
                        selectedlabels.Insert(0, selectedfirst);
                    }
                    else if (selectedfirst is PictureBox)
                    {
                        selectedpic.Remove(selectedfirst);
                        selectedpic.Insert(0, selectedfirst);
                    }
                }

                // The loop starts at 1 because index 0 is the anchor and keeps its position. With
                // fewer than two entries nothing moves. For example, if the previous item is at
                // (10,20) with height 15, this item goes to (10,35). selectedlast starts on the
                // anchor, so pictures go under it when nothing else moves.
                selectedlast = selectedlabels[0];
                for (int c = 1; c < selectedlabels.Count; c++)
                {
                    // Four type checks follow, one for each pairing of this item with the item
                    // above it: Label under Label or picture, grid under grid or picture, Label
                    // under grid, and grid under Label. The item above is cast to the type its
                    // pairing names so its Location and Height can be read. Each matching block
                    // ends the iteration, so an item moves at most once.
                    if (selectedlabels[c] is Label)
                    {
                        if (selectedlabels[c - 1] is Label || selectedlabels[c - 1] is PictureBox)
                        {
                            if (c == 1 && selectedlabels[0] is PictureBox)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                                ((Label)selectedlabels[c]).Location = new Point(((PictureBox)selectedlabels[c - 1]).Location.X, ((PictureBox)selectedlabels[c - 1]).Location.Y + ((PictureBox)selectedlabels[c - 1]).Height);
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                                selectedlast = (Label)selectedlabels[c];
                                continue;
                            }
                            // The white pass must use the old Location before it is reassigned.
                            // Drawn after the move, it would erase the new frame and leave the
                            // stale one on the page. The frame sits one pixel outside the control:
                            // for a label at (10,20) sized 50x15, DrawRectangle(9,19,51,16) spans
                            // x 9..60 and y 19..35, enclosing pixels 10..59 and 20..34.
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                            ((Label)selectedlabels[c]).Location = new Point(((Label)selectedlabels[c - 1]).Location.X, ((Label)selectedlabels[c - 1]).Location.Y + ((Label)selectedlabels[c - 1]).Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                            // selectedlast follows the lowest stacked label or grid, so the
                            // picture pass below knows which bottom edge to start from.
                            selectedlast = (Label)selectedlabels[c];
                            continue;
                        }
                    }
                    // A grid under a grid takes the upper grid's X and its bottom edge. A grid at
                    // (5,40) with height 100 puts the next grid at (5,140).
                    if (selectedlabels[c] is DataGridView)
                    {
                        if (selectedlabels[c - 1] is DataGridView || selectedlabels[c - 1] is PictureBox)
                        {
                            if (c == 1 && selectedlabels[0] is PictureBox)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                                ((DataGridView)selectedlabels[c]).Location = new Point(((PictureBox)selectedlabels[c - 1]).Location.X, ((PictureBox)selectedlabels[c - 1]).Location.Y + ((PictureBox)selectedlabels[c - 1]).Height);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                                selectedlast = (DataGridView)selectedlabels[c];
                                continue;
                            }
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                            ((DataGridView)selectedlabels[c]).Location = new Point(((DataGridView)selectedlabels[c - 1]).Location.X, ((DataGridView)selectedlabels[c - 1]).Location.Y + ((DataGridView)selectedlabels[c - 1]).Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                            selectedlast = (DataGridView)selectedlabels[c];
                            continue;
                        }
                    }
                    // Only a Label whose predecessor is a DataGridView reaches this block, because
                    // a Label under a Label or a picture was already handled by the first block.
                    if (selectedlabels[c] is Label)
                    {
                        if (selectedlabels[c - 1] is DataGridView || selectedlabels[c - 1] is PictureBox)
                        {
                            if (c == 1 && selectedlabels[0] is PictureBox)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                                ((Label)selectedlabels[c]).Location = new Point(((PictureBox)selectedlabels[c - 1]).Location.X, ((PictureBox)selectedlabels[c - 1]).Location.Y + ((PictureBox)selectedlabels[c - 1]).Height);
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                                selectedlast = (Label)selectedlabels[c];
                                continue;
                            }
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                            ((Label)selectedlabels[c]).Location = new Point(((DataGridView)selectedlabels[c - 1]).Location.X, ((DataGridView)selectedlabels[c - 1]).Location.Y + ((DataGridView)selectedlabels[c - 1]).Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[c]).Location.X - 1, ((Label)selectedlabels[c]).Location.Y - 1, ((Label)selectedlabels[c]).Width + 1, ((Label)selectedlabels[c]).Height + 1);
                            selectedlast = (Label)selectedlabels[c];
                            continue;
                        }
                    }
                    // This block handles a grid under a Label and is the last in the loop body, so
                    // it needs no continue. Its else arm places the grid at the label's X and the
                    // label's Y plus its Height.
                    if (selectedlabels[c] is DataGridView)
                    {
                        if (selectedlabels[c - 1] is Label || selectedlabels[c - 1] is PictureBox)
                        {
                            if (c == 1 && selectedlabels[0] is PictureBox)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                                ((DataGridView)selectedlabels[c]).Location = new Point(((PictureBox)selectedlabels[c - 1]).Location.X, ((PictureBox)selectedlabels[c - 1]).Location.Y + ((PictureBox)selectedlabels[c - 1]).Height);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                                selectedlast = (DataGridView)selectedlabels[c];
                            }
                            else
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                                ((DataGridView)selectedlabels[c]).Location = new Point(((Label)selectedlabels[c - 1]).Location.X, ((Label)selectedlabels[c - 1]).Location.Y + ((Label)selectedlabels[c - 1]).Height);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                                selectedlast = (DataGridView)selectedlabels[c];
                            }
                        }
                    }
                }
                // In this branch selectedlast starts as the Label or grid anchor and is only ever
                // reassigned to labels or grids, so this test and the next one pass and the
                // picture pass runs.
                if (selectedlast is Label || selectedlast is DataGridView)
                {
                    if (selectedfirst is Label || selectedfirst is DataGridView)
                    {
                        // Pictures hang below the stack in selectedpic order. The first goes under
                        // selectedlast and each later one goes under the picture before it. An
                        // empty selectedpic skips the loop.
                        for (int f = 0; f < selectedpic.Count; f++)
                        {
                            if (f == 0)
                            {
                                // The first attempt reads selectedlast as a DataGridView. If it is
                                // a Label, the cast throws InvalidCastException before Location is
                                // assigned, and the catch repeats the move with a Label cast. The
                                // white frame drawn before the failed cast is drawn again there.
                                // For a label at (10,20) with height 15, the first picture moves
                                // to (10,35).
                                try
                                {
                                    pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[f]).Location.X - 1, ((PictureBox)selectedpic[f]).Location.Y - 1, ((PictureBox)selectedpic[f]).Width + 1, ((PictureBox)selectedpic[f]).Height + 1);
                                    ((PictureBox)selectedpic[f]).Location = new Point(((DataGridView)selectedlast).Location.X, ((DataGridView)selectedlast).Location.Y + ((DataGridView)selectedlast).Height);
                                    pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[f]).Location.X - 1, ((PictureBox)selectedpic[f]).Location.Y - 1, ((PictureBox)selectedpic[f]).Width + 1, ((PictureBox)selectedpic[f]).Height + 1);
                                }
                                catch
                                {
                                    pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[f]).Location.X - 1, ((PictureBox)selectedpic[f]).Location.Y - 1, ((PictureBox)selectedpic[f]).Width + 1, ((PictureBox)selectedpic[f]).Height + 1);
                                    ((PictureBox)selectedpic[f]).Location = new Point(((Label)selectedlast).Location.X, ((Label)selectedlast).Location.Y + ((Label)selectedlast).Height);
                                    pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[f]).Location.X - 1, ((PictureBox)selectedpic[f]).Location.Y - 1, ((PictureBox)selectedpic[f]).Width + 1, ((PictureBox)selectedpic[f]).Height + 1);
                                }
                            }
                            else
                            {
                                // Each later picture chains off the picture above it, which has
                                // already moved in the previous pass, so the column stays gapless.
                                // If picture 0 landed at (10,35) with height 40, picture 1 goes to
                                // (10,75).
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[f]).Location.X - 1, ((PictureBox)selectedpic[f]).Location.Y - 1, ((PictureBox)selectedpic[f]).Width + 1, ((PictureBox)selectedpic[f]).Height + 1);
                                ((PictureBox)selectedpic[f]).Location = new Point(((PictureBox)selectedpic[f - 1]).Location.X, ((PictureBox)selectedpic[f - 1]).Location.Y + ((PictureBox)selectedpic[f - 1]).Height);
                                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[f]).Location.X - 1, ((PictureBox)selectedpic[f]).Location.Y - 1, ((PictureBox)selectedpic[f]).Width + 1, ((PictureBox)selectedpic[f]).Height + 1);
                            }
                        }
                    }
                    else
                    {
                        // Keeps the first picture where it is and stacks the rest under it,
                        // starting at index 1.
                        for (int g = 1; g < selectedpic.Count; g++)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[g]).Location.X - 1, ((PictureBox)selectedpic[g]).Location.Y - 1, ((PictureBox)selectedpic[g]).Width + 1, ((PictureBox)selectedpic[g]).Height + 1);
                            ((PictureBox)selectedpic[g]).Location = new Point(((PictureBox)selectedpic[g - 1]).Location.X, ((PictureBox)selectedpic[g - 1]).Location.Y + ((PictureBox)selectedpic[g - 1]).Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[g]).Location.X - 1, ((PictureBox)selectedpic[g]).Location.Y - 1, ((PictureBox)selectedpic[g]).Width + 1, ((PictureBox)selectedpic[g]).Height + 1);
                        }
                    }
                }
                if (selectedfirst is PictureBox)
                {
                    selectedlabels.Remove(selectedfirst);
                }
                // Removing the anchor from selectedpic does nothing when it is not there.
                // Afterwards selectedlabels keeps the anchor at its front and selectedpic holds
                // the pictures.
                if (selectedfirst is Label || selectedfirst is DataGridView)
                {
                    selectedpic.Remove(selectedfirst);
                }
            }
            else
            {
                // On the picture-only path, a PictureBox anchor is moved to the front of
                // selectedpic. When selectedfirst is null, the list keeps its order and its
                // current first picture is the one that stays put.
                if (selectedfirst != null)
                {
                    if (selectedfirst is PictureBox || selectedfirst is PictureBox)
                    {
                        selectedpic.Remove(selectedfirst);
                        selectedpic.Insert(0, selectedfirst);
                    }
                    else if (selectedfirst is PictureBox)
                    {
                        selectedpic.Remove(selectedfirst);
                        selectedpic.Insert(0, selectedfirst);
                    }
                }

                // Each later picture takes the previous picture's X and sits on its bottom edge.
                // For a first picture at (0,100) with height 40, the second goes to (0,140) and
                // the third to 140 plus the second picture's height. With fewer than two pictures
                // nothing moves, and selectedlast keeps whatever value it had before.
                for (int c = 1; c < selectedpic.Count; c++)
                {
                    // This first block matches every picture that follows a picture and ends the
                    // iteration with continue. Both of its arms compute the same position from the
                    // previous picture, and selectedlast ends on the bottom picture.
                    if (selectedpic[c] is PictureBox)
                    {
                        if (selectedpic[c - 1] is PictureBox || selectedpic[c - 1] is PictureBox)
                        {
                            if (c == 1 && selectedpic[0] is PictureBox)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                                ((PictureBox)selectedpic[c]).Location = new Point(((PictureBox)selectedpic[c - 1]).Location.X, ((PictureBox)selectedpic[c - 1]).Location.Y + ((PictureBox)selectedpic[c - 1]).Height);
                                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                                selectedlast = (PictureBox)selectedpic[c];
                                continue;
                            }
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                            ((PictureBox)selectedpic[c]).Location = new Point(((PictureBox)selectedpic[c - 1]).Location.X, ((PictureBox)selectedpic[c - 1]).Location.Y + ((PictureBox)selectedpic[c - 1]).Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                            selectedlast = (PictureBox)selectedpic[c];
                            continue;
                        }
                    }
                    if (selectedpic[c] is PictureBox)
                    {
                        if (selectedpic[c - 1] is PictureBox || selectedpic[c - 1] is PictureBox)
                        {
                            if (c == 1 && selectedpic[0] is PictureBox)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                                ((PictureBox)selectedpic[c]).Location = new Point(((PictureBox)selectedpic[c - 1]).Location.X, ((PictureBox)selectedpic[c - 1]).Location.Y + ((PictureBox)selectedpic[c - 1]).Height);
                                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                                selectedlast = (PictureBox)selectedpic[c];
                                continue;
                            }
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                            ((PictureBox)selectedpic[c]).Location = new Point(((PictureBox)selectedpic[c - 1]).Location.X, ((PictureBox)selectedpic[c - 1]).Location.Y + ((PictureBox)selectedpic[c - 1]).Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                            selectedlast = (PictureBox)selectedpic[c];
                            continue;
                        }
                    }
                    if (selectedpic[c] is PictureBox)
                    {
                        if (selectedpic[c - 1] is PictureBox || selectedpic[c - 1] is PictureBox)
                        {
                            if (c == 1 && selectedpic[0] is PictureBox)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                                ((PictureBox)selectedpic[c]).Location = new Point(((PictureBox)selectedpic[c - 1]).Location.X, ((PictureBox)selectedpic[c - 1]).Location.Y + ((PictureBox)selectedpic[c - 1]).Height);
                                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                                selectedlast = (PictureBox)selectedpic[c];
                                continue;
                            }
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                            ((PictureBox)selectedpic[c]).Location = new Point(((PictureBox)selectedpic[c - 1]).Location.X, ((PictureBox)selectedpic[c - 1]).Location.Y + ((PictureBox)selectedpic[c - 1]).Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                            selectedlast = (PictureBox)selectedpic[c];
                            continue;
                        }
                    }
                    if (selectedpic[c] is PictureBox)
                    {
                        if (selectedpic[c - 1] is PictureBox || selectedpic[c - 1] is PictureBox)
                        {
                            if (c == 1 && selectedpic[0] is PictureBox)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                                ((PictureBox)selectedpic[c]).Location = new Point(((PictureBox)selectedpic[c - 1]).Location.X, ((PictureBox)selectedpic[c - 1]).Location.Y + ((PictureBox)selectedpic[c - 1]).Height);
                                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                                selectedlast = (PictureBox)selectedpic[c];
                            }
                            else
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                                ((PictureBox)selectedpic[c]).Location = new Point(((PictureBox)selectedpic[c - 1]).Location.X, ((PictureBox)selectedpic[c - 1]).Location.Y + ((PictureBox)selectedpic[c - 1]).Height);
                                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[c]).Location.X - 1, ((PictureBox)selectedpic[c]).Location.Y - 1, ((PictureBox)selectedpic[c]).Width + 1, ((PictureBox)selectedpic[c]).Height + 1);
                                selectedlast = (PictureBox)selectedpic[c];
                            }
                        }
                    }
                }
            }

        }

        #endregion

        #region Save
        private void saveAsButton_Click(object sender, EventArgs e)
        {
            // designguid is set from reportGuid before either save routine runs, so both routines
            // start from the same value.
            designguid = reportGuid;
            // The Tag picks the routine: the string "Ok" leads to SaveDes, and anything else,
            // including a null Tag, leads to SaveAs. The (string) cast throws InvalidCastException
            // if Tag holds a non-string object.
            if ((string)saveAsButton.Tag == "Ok")
                SaveDes();
            else
                SaveAs();
            // The log entry is written after whichever save routine ran. It records Guid.Empty,
            // the Save operation, the fixed code 71 and the text GetString returns for
            // "CouponDesign". If the save routine throws, this line is not reached and nothing is
            // logged.
            LogFileData.Registration(Guid.Empty, LogFileData.Operations.Save, 71, GetString("CouponDesign"));
        }
        #endregion

        #region AlignLeft

        /// <summary>
        /// Redraws the frame of every selected control in place without changing any Location. It
        /// paints white over the current bounds, then draws black at the same bounds, leaving a
        /// black frame around each selected label, grid and picture.
        /// </summary>
        private void AlignLeft_MouseUp(object sender, MouseEventArgs e)
        {
            for (int c = 0; c < selectedlabels.Count; c++)
            {
                // selectedlabels mixes Labels and DataGridViews, so the Label cast is tried first.
                // For a grid, the cast throws InvalidCastException while the first DrawRectangle's
                // arguments are being evaluated, so nothing is drawn before the catch repeats both
                // frames through a DataGridView cast.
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
            // Pictures are framed through a direct PictureBox cast with no fallback, after all
            // labels and grids, so picture frames are drawn last.
            for (int f = 0; f < selectedpic.Count; f++)
            {
                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[f]).Location.X - 1, ((PictureBox)selectedpic[f]).Location.Y - 1, ((PictureBox)selectedpic[f]).Width + 1, ((PictureBox)selectedpic[f]).Height + 1);
                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[f]).Location.X - 1, ((PictureBox)selectedpic[f]).Location.Y - 1, ((PictureBox)selectedpic[f]).Width + 1, ((PictureBox)selectedpic[f]).Height + 1);
            }
        }
        #endregion
    }
}
