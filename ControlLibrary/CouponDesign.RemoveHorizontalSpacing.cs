/*
 * Packs the selected design items into a tight horizontal row: selectedfirst stays fixed, and
 * every other item is moved so its left edge touches the right edge of the item before it and its
 * top lines up with that item. With a Label or DataGridView anchor, selectedlabels is chained out
 * from the anchor, and the pictures in selectedpic then carry the row on from selectedlast. With a
 * PictureBox anchor, only selectedpic is chained. Each move erases the item's selection frame in
 * white on pageGraphics, changes its Location, and draws the frame again in black.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        /// <summary>
        /// Closes the gaps between selected items and also flattens their vertical offsets, because
        /// each item takes its predecessor's Y. Nothing moves when selectedfirst is null or is some
        /// other control type, since neither of the two outer type tests matches.
        /// </summary>
        private void removehorizspacing_Click(object sender, EventArgs e)
        {
            // Handles an anchor that is a Label or DataGridView. The is test is false for null, so
            // a null selectedfirst passes both outer branches and does nothing.
            if (selectedfirst is Label || selectedfirst is DataGridView)
            {
                if (selectedfirst != null)
                {
                    if (selectedfirst is Label || selectedfirst is DataGridView)
                    {
                        // Removing and then inserting at index 0 moves the anchor to the head of
                        // selectedlabels without a duplicate, and adds it if it was missing. The
                        // chaining loop treats index 0 as the fixed start and never moves it.
                        selectedlabels.Remove(selectedfirst);
                        selectedlabels.Insert(0, selectedfirst);

                    }
                    else if (selectedfirst is PictureBox)
                    {
                        selectedpic.Remove(selectedfirst);
                        selectedpic.Insert(0, selectedfirst);
                    }
                }

                // Walks labels and grids in list order, and each one is placed against the one
                // just placed. The order matters: element i reads the new position of i-1, so the
                // row is built left to right from the anchor. With fewer than two entries nothing
                // moves and selectedlast stays on the anchor.
                selectedlast = selectedlabels[0];
                for (int i = 1; i < selectedlabels.Count; i++)
                {
                    // Four type blocks follow, one for each pairing of the current entry with its
                    // predecessor: Label after Label, grid after grid, Label after grid, grid
                    // after Label. Each block also accepts a PictureBox predecessor, and each
                    // reads positions through the concrete control type.
                    if (selectedlabels[i] is Label)
                    {
                        if (selectedlabels[i - 1] is Label || selectedlabels[i - 1] is PictureBox)
                        {
                            // When the predecessor is the head of the list and is a PictureBox,
                            // its position and width are read through a PictureBox cast instead of
                            // a Label cast.
                            if (i == 1 && selectedlabels[0] is PictureBox)
                            {
                                // Erases the old selection frame by drawing it in white. The
                                // rectangle starts one pixel up and left of the control and
                                // measures Width+1 by Height+1. A label at (50,30) sized 80x20
                                // therefore gets a frame from (49,29) to (130,50), one pixel
                                // outside every edge.
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1
                                                , ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                ((Label)selectedlabels[i]).Location = new Point(((PictureBox)selectedlabels[i - 1]).Location.X +
                                                                                ((PictureBox)selectedlabels[i - 1]).Width,
                                                                                ((PictureBox)selectedlabels[i - 1]).Location.Y);
                                // Draws the frame again in black at the new spot so the entry
                                // still shows as selected. This must follow the move, because the
                                // frame is computed from the current Location.
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1
                                                , ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                // selectedlast always tracks the most recently placed entry; the
                                // picture pass below starts its row from it.
                                selectedlast = selectedlabels[i];
                            }
                            else
                            {
                                // After this erase, the entry is moved to the predecessor's X plus
                                // Width, at the predecessor's Y. A predecessor at (40,20) that is
                                // 100 wide puts the entry at (140,20), touching it with no gap or
                                // overlap.
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1
                                              , ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                ((Label)selectedlabels[i]).Location = new Point(((Label)selectedlabels[i - 1]).Location.X +
                                                                               ((Label)selectedlabels[i - 1]).Width,
                                                                               ((Label)selectedlabels[i - 1]).Location.Y);
                                // The new frame is drawn at the moved Location, so the white erase
                                // and this black draw must stay on opposite sides of the move.
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1
                                                , ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                selectedlast = selectedlabels[i];
                            }
                            // Ends this entry's turn. A Label with a PictureBox predecessor also
                            // passes the third block's test, so without continue it would be moved
                            // and framed a second time.
                            continue;
                        }
                    }
                    // A grid that follows a grid, or the PictureBox head, is chained the same way
                    // through DataGridView casts.
                    if (selectedlabels[i] is DataGridView)
                    {
                        if (selectedlabels[i - 1] is DataGridView || selectedlabels[i - 1] is PictureBox)
                        {
                            if (i == 1 && selectedlabels[0] is PictureBox)
                            {
                                // Same head case as for Labels: the PictureBox at index 0 supplies
                                // the X, Width and Y the grid is placed against.
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1
                                                , ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                ((DataGridView)selectedlabels[i]).Location = new Point(((PictureBox)selectedlabels[i - 1]).Location.X +
                                                                                ((PictureBox)selectedlabels[i - 1]).Width,
                                                                                ((PictureBox)selectedlabels[i - 1]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1
                                                , ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                selectedlast = selectedlabels[i];
                            }
                            else
                            {
                                // Using the predecessor's own Width keeps the row contiguous when
                                // grids differ in size: a 200-wide grid at X 10 places the next
                                // grid at X 210.
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1
                                              , ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                ((DataGridView)selectedlabels[i]).Location = new Point(((DataGridView)selectedlabels[i - 1]).Location.X +
                                                                               ((DataGridView)selectedlabels[i - 1]).Width,
                                                                               ((DataGridView)selectedlabels[i - 1]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1
                                                , ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                selectedlast = selectedlabels[i];
                            }
                            // Stops further tests for this grid, because a PictureBox predecessor
                            // would also match the fourth block.
                            continue;
                        }
                    }

                    // A Label after a grid. A Label after a Label or PictureBox was already
                    // handled by the first block, so here the predecessor is in practice a
                    // DataGridView.
                    if (selectedlabels[i] is Label)
                    {
                        if (selectedlabels[i - 1] is DataGridView || selectedlabels[i - 1] is PictureBox)
                        {
                            if (i == 1 && selectedlabels[0] is PictureBox)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1
                                               , ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                ((Label)selectedlabels[i]).Location = new Point(((PictureBox)selectedlabels[i - 1]).Location.X +
                                                                               ((PictureBox)selectedlabels[i - 1]).Width,
                                                                               ((PictureBox)selectedlabels[i - 1]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1
                                                , ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                selectedlast = selectedlabels[i];
                            }
                            else
                            {
                                // The predecessor's position and width are read through a
                                // DataGridView cast, so a Label can be snapped to the right edge
                                // of a grid.
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1
                                              , ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                ((Label)selectedlabels[i]).Location = new Point(((DataGridView)selectedlabels[i - 1]).Location.X +
                                                                               ((DataGridView)selectedlabels[i - 1]).Width,
                                                                               ((DataGridView)selectedlabels[i - 1]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1
                                                , ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                selectedlast = selectedlabels[i];
                            }
                            continue;
                        }
                    }

                    // A grid after a Label. This is the last test, so it needs no continue. An
                    // entry that matches none of the four blocks keeps its position and does not
                    // become selectedlast.
                    if (selectedlabels[i] is DataGridView)
                    {
                        if (selectedlabels[i - 1] is Label || selectedlabels[i - 1] is PictureBox)
                        {
                            if (i == 1 && selectedlabels[0] is PictureBox)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1
                                               , ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                ((DataGridView)selectedlabels[i]).Location = new Point(((PictureBox)selectedlabels[i - 1]).Location.X +
                                                                               ((PictureBox)selectedlabels[i - 1]).Width,
                                                                               ((PictureBox)selectedlabels[i - 1]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1
                                                , ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                selectedlast = selectedlabels[i];
                            }
                            else
                            {
                                // The right edge of the preceding Label (X + Width) becomes this
                                // grid's X, and the grid takes the Label's Y.
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1
                                              , ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                ((DataGridView)selectedlabels[i]).Location = new Point(((Label)selectedlabels[i - 1]).Location.X +
                                                                               ((Label)selectedlabels[i - 1]).Width,
                                                                               ((Label)selectedlabels[i - 1]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1
                                                , ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                selectedlast = selectedlabels[i];
                            }
                        }
                    }
                }

                // Picture pass: once the Labels and grids are placed, the pictures in selectedpic
                // continue the same row from selectedlast. In this branch selectedlast is either
                // the anchor or a Label or grid placed by the loop.
                if (selectedlast is Label || selectedlast is DataGridView)
                {
                    if (selectedfirst is Label || selectedfirst is DataGridView)
                    {
                        // Runs zero times when no pictures are selected. Otherwise every picture,
                        // including index 0, is moved.
                        for (int i = 0; i < selectedpic.Count; i++)
                        {
                            // The first picture attaches to selectedlast, whose concrete type is
                            // only known to be Label or DataGridView, so it needs a type-specific
                            // read.
                            if (i == 0)
                            {
                                // The try assumes selectedlast is a DataGridView. If it is a
                                // Label, the cast throws InvalidCastException after the white
                                // erase but before Location changes, and the catch repeats the
                                // placement through a Label cast. Erasing twice at the same
                                // unchanged spot has the same effect as erasing once.
                                try
                                {
                                    pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                    , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                    ((PictureBox)selectedpic[i]).Location = new Point(((DataGridView)selectedlast).Location.X + ((DataGridView)selectedlast).Width, ((DataGridView)selectedlast).Location.Y);
                                    pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                    , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                }
                                catch
                                {
                                    // Same erase, move and redraw as the try, but reading X, Width
                                    // and Y from selectedlast as a Label.
                                    pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                      , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                    ((PictureBox)selectedpic[i]).Location = new Point(((Label)selectedlast).Location.X + ((Label)selectedlast).Width, ((Label)selectedlast).Location.Y);
                                    pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                    , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                }
                            }
                            else
                            {
                                // Later pictures chain off the previous picture in selectedpic,
                                // not off selectedlast. Picture i goes to picture i-1's X plus
                                // Width, on picture i-1's Y.
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                    , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i - 1]).Location.X + ((PictureBox)selectedpic[i - 1]).Width, ((PictureBox)selectedpic[i - 1]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                    , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            }
                        }
                    }
                    else
                    {
                        // When the anchor is not a Label or grid, selectedpic[0] keeps its
                        // position and only the pictures after it are chained from it.
                        for (int i = 1; i < selectedpic.Count; i++)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                            , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i - 1]).Location.X + ((PictureBox)selectedpic[i - 1]).Width, ((PictureBox)selectedpic[i - 1]).Location.Y);
                            // Frames each moved picture in black at its new Location, in the same
                            // one-pixel-outside geometry as the other items.
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                            , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        }
                    }
                }

                // A PictureBox anchor is taken out of selectedlabels.
                if (selectedfirst is PictureBox)
                {
                    selectedlabels.Remove(selectedfirst);
                }
                // A Label or grid anchor is taken out of selectedpic, so it stays only in
                // selectedlabels, where it was moved to the front. Remove does nothing if the
                // anchor is not in that list.
                if (selectedfirst is Label || selectedfirst is DataGridView)
                {
                    selectedpic.Remove(selectedfirst);
                }
            }

            else if (selectedfirst is PictureBox)
            {
                // PictureBox anchor: only selectedpic is rearranged, and Labels and grids in
                // selectedlabels keep their positions.
                if (selectedfirst != null)
                {
                    if (selectedfirst is PictureBox || selectedfirst is PictureBox)
                    {
                        // The same remove-and-insert as in the first branch, making the anchor
                        // picture index 0 of selectedpic and the fixed start of the row.
                        selectedpic.Remove(selectedfirst);
                        selectedpic.Insert(0, selectedfirst);

                    }
                    else if (selectedfirst is PictureBox)
                    {
                        selectedpic.Remove(selectedfirst);
                        selectedpic.Insert(0, selectedfirst);
                    }
                }


                // Unlike the first branch, selectedlast is not set to the anchor first. With fewer
                // than two pictures the loop body never runs and selectedlast keeps whatever it
                // held before; otherwise it ends on the last picture placed.
                for (int i = 1; i < selectedpic.Count; i++)
                {
                    // A picture that follows a picture is placed here, and continue ends its turn.
                    // Three 50-wide pictures anchored at (10,5) end up at X 10, 60 and 110, all at
                    // Y 5.
                    if (selectedpic[i] is PictureBox)
                    {
                        if (selectedpic[i - 1] is PictureBox || selectedpic[i - 1] is PictureBox)
                        {
                            if (i == 1 && selectedpic[0] is PictureBox)
                            {
                                // The head case reads the same PictureBox fields as the general
                                // case below it, so both produce the same position.
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i - 1]).Location.X +
                                                                                ((PictureBox)selectedpic[i - 1]).Width,
                                                                                ((PictureBox)selectedpic[i - 1]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                selectedlast = selectedpic[i];
                            }
                            else
                            {
                                // Erases the old frame before the move. Skipping this would leave
                                // a black outline at the picture's former spot on pageGraphics.
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                              , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i - 1]).Location.X +
                                                                               ((PictureBox)selectedpic[i - 1]).Width,
                                                                               ((PictureBox)selectedpic[i - 1]).Location.Y);
                                // Redraws the frame after the move, because the rectangle is
                                // computed from the updated Location.
                                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                selectedlast = selectedpic[i];
                            }
                            continue;
                        }
                    }
                    // The three blocks from here repeat the first block's test. An entry that is
                    // not a PictureBox, or that follows one that is not, fails every test and
                    // keeps its position.
                    if (selectedpic[i] is PictureBox)
                    {
                        if (selectedpic[i - 1] is PictureBox || selectedpic[i - 1] is PictureBox)
                        {
                            if (i == 1 && selectedpic[0] is PictureBox)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i - 1]).Location.X +
                                                                                ((PictureBox)selectedpic[i - 1]).Width,
                                                                                ((PictureBox)selectedpic[i - 1]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                selectedlast = selectedpic[i];
                            }
                            else
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                              , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i - 1]).Location.X +
                                                                               ((PictureBox)selectedpic[i - 1]).Width,
                                                                               ((PictureBox)selectedpic[i - 1]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                // selectedlast follows the picture just placed, as in the first
                                // block.
                                selectedlast = selectedpic[i];
                            }
                            continue;
                        }
                    }

                    if (selectedpic[i] is PictureBox)
                    {
                        if (selectedpic[i - 1] is PictureBox || selectedpic[i - 1] is PictureBox)
                        {
                            if (i == 1 && selectedpic[0] is PictureBox)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                               , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i - 1]).Location.X +
                                                                               ((PictureBox)selectedpic[i - 1]).Width,
                                                                               ((PictureBox)selectedpic[i - 1]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                selectedlast = selectedpic[i];
                            }
                            else
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                              , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i - 1]).Location.X +
                                                                               ((PictureBox)selectedpic[i - 1]).Width,
                                                                               ((PictureBox)selectedpic[i - 1]).Location.Y);
                                // Black frame at the new Location, one pixel outside the picture
                                // on every side.
                                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                selectedlast = selectedpic[i];
                            }
                            continue;
                        }
                    }

                    if (selectedpic[i] is PictureBox)
                    {
                        if (selectedpic[i - 1] is PictureBox || selectedpic[i - 1] is PictureBox)
                        {
                            if (i == 1 && selectedpic[0] is PictureBox)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                               , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i - 1]).Location.X +
                                                                               ((PictureBox)selectedpic[i - 1]).Width,
                                                                               ((PictureBox)selectedpic[i - 1]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                selectedlast = selectedpic[i];
                            }
                            else
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                              , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i - 1]).Location.X +
                                                                               ((PictureBox)selectedpic[i - 1]).Width,
                                                                               ((PictureBox)selectedpic[i - 1]).Location.Y);
                                // Final redraw for this entry; the frame must follow the move so
                                // it surrounds the picture's new position.
                                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1
                                                , ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                                // After the loop, selectedlast refers to the rightmost picture
                                // placed in the row.
                                selectedlast = selectedpic[i];
                            }
                        }
                    }
                }

            }
        }
    }
}
