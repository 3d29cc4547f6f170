/*
 * Lines up the bottom edges of selected items, or gives them all one width, for Labels and
 * DataGridViews held together in selectedlabels and PictureBoxes held in selectedpic. Both
 * handlers share one rule for the reference item: selectedfirst when it is set, otherwise the
 * first element of each list. Each change to an item sits between two pageGraphics.DrawRectangle
 * calls. A white one goes over the item's current outline and a black one goes around its new
 * bounds, so the drawn selection frame follows the item. For the mixed list, the type is found by
 * trying casts and catching the ones that fail.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using ControlLibrary;
using BarcodeLib;
using Business;
using DataAccess;

namespace ControlLibrary
{
    public partial class CouponDesign : ControlLibrary.BaseForm
    {

        /// <summary>
        /// Moves every selected item so its bottom edge lines up with the reference item's bottom
        /// edge, keeping each item's X. With selectedfirst set, it is the reference for both lists.
        /// With it null, each list uses its own first element, so labels and grids line up with
        /// selectedlabels[0] and pictures with selectedpic[0], and the two groups can end up on
        /// different lines.
        /// </summary>
        private void AlignBottoms_Click(object sender, EventArgs e)
        {
            // selectedlabels holds both Label and DataGridView items. The Label casts are tried
            // first; an item that isn't a Label throws on the cast and is handled again as a
            // DataGridView in the catch below. Empty lists skip their loop, so nothing moves.
            for (int i = 0; i < selectedlabels.Count; i++)
            {
                // Try path: the item is taken to be a Label. In the null case both the item and
                // selectedlabels[0] are cast to Label, so this path completes only when both are
                // Labels; any other pairing ends in the catch.
                try
                {
                    // No reference chosen: selectedlabels[0] is the reference, so for i = 0 the
                    // item is its own reference, and its Y comes out unchanged.
                    if (selectedfirst == null)
                    {
                        // The rectangle reads the current Location, so the white frame must be
                        // drawn before the move, or the old frame would stay on the page. It spans
                        // X-1 to X+Width, one pixel outside the control on each side. If the item
                        // is a Label but selectedlabels[0] is not, this line still runs before the
                        // next line throws, which is why the catch paths draw it again.
                        pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                        ((Label)selectedlabels[i]).Location = new Point(((Label)selectedlabels[i]).Location.X, ((Label)selectedlabels[0]).Location.Y + ((Label)selectedlabels[0]).Height - ((Label)selectedlabels[i]).Height);
                        // The line above sets Y to refY + refHeight - itemHeight. For example, a
                        // reference at Y 100 with Height 40 ends at 140, so an item with Height 25
                        // gets Y 115 and also ends at 140. The black frame is then drawn at that
                        // new place.
                        pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                    }
                    else
                    {
                        // These three type tests are separate ifs, but Label, DataGridView and
                        // PictureBox are unrelated types, so at most one of them matches. A
                        // selectedfirst of any other type leaves the items where they are.
                        if (selectedfirst is Label)
                        {
                            // A DataGridView item throws on this Label cast before anything is
                            // drawn, and the catch then handles it against the same selectedfirst.
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            ((Label)selectedlabels[i]).Location = new Point(((Label)selectedlabels[i]).Location.X, ((Label)selectedfirst).Location.Y + ((Label)selectedfirst).Height - ((Label)selectedlabels[i]).Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                        }
                        // A label's bottom is matched to the bottom of a grid reference, so labels
                        // and grids can share one line.
                        if (selectedfirst is DataGridView)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            ((Label)selectedlabels[i]).Location = new Point(((Label)selectedlabels[i]).Location.X, ((DataGridView)selectedfirst).Location.Y + ((DataGridView)selectedfirst).Height - ((Label)selectedlabels[i]).Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                        }
                        // The reference can come from the picture list, so labels can be lined up
                        // with a picture's bottom edge.
                        if (selectedfirst is PictureBox)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            ((Label)selectedlabels[i]).Location = new Point(((Label)selectedlabels[i]).Location.X, ((PictureBox)selectedfirst).Location.Y + ((PictureBox)selectedfirst).Height - ((Label)selectedlabels[i]).Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                        }

                    }

                }
                catch
                {
                    // This path is reached when the item or selectedlabels[0] is not a Label. The
                    // nested tries test the other pairings in turn: grid item with grid reference,
                    // then grid item with Label reference, then Label item with grid reference.
                    // The first pairing whose casts all succeed does the move.
                    if (selectedfirst == null)
                    {
                        try
                        {
                            // A Label item fails on its first cast here. A grid item paired with a
                            // Label reference draws its white frame, then fails on the reference
                            // cast in the next line.
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Location = new Point(((DataGridView)selectedlabels[i]).Location.X, ((DataGridView)selectedlabels[0]).Location.Y + ((DataGridView)selectedlabels[0]).Height - ((DataGridView)selectedlabels[i]).Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                        }
                        catch
                        {
                            try
                            {
                                // This handles a grid item lined up with a Label at
                                // selectedlabels[0]. Its white frame may already have been drawn
                                // in the attempt above, and drawing the same white rectangle again
                                // changes nothing.
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                ((DataGridView)selectedlabels[i]).Location = new Point(((DataGridView)selectedlabels[i]).Location.X, ((Label)selectedlabels[0]).Location.Y + ((Label)selectedlabels[0]).Height - ((DataGridView)selectedlabels[i]).Height);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);

                            }
                            catch
                            {
                                // This handles a Label item lined up with a grid at
                                // selectedlabels[0]. The item's white frame was already drawn at
                                // the top of the try, before the reference cast failed. This is
                                // the last pairing tried, and no further fallback follows it.
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                ((Label)selectedlabels[i]).Location = new Point(((Label)selectedlabels[i]).Location.X, ((DataGridView)selectedlabels[0]).Location.Y + ((DataGridView)selectedlabels[0]).Height - ((Label)selectedlabels[i]).Height);
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            }
                        }
                    }
                    else
                    {
                        // With selectedfirst set, a grid item arrives here because its Label cast
                        // in the try failed. It is now cast to DataGridView and matched against
                        // whichever type selectedfirst has.
                        if (selectedfirst is DataGridView)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Location = new Point(((DataGridView)selectedlabels[i]).Location.X, ((DataGridView)selectedfirst).Location.Y + ((DataGridView)selectedfirst).Height - ((DataGridView)selectedlabels[i]).Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                        }
                        // This handles a grid item whose bottom is matched to a Label reference.
                        if (selectedfirst is Label)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Location = new Point(((DataGridView)selectedlabels[i]).Location.X, ((Label)selectedfirst).Location.Y + ((Label)selectedfirst).Height - ((DataGridView)selectedlabels[i]).Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                        }
                        // This handles a grid item lined up with a picture reference chosen from
                        // the other list.
                        if (selectedfirst is PictureBox)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Location = new Point(((DataGridView)selectedlabels[i]).Location.X, ((PictureBox)selectedfirst).Location.Y + ((PictureBox)selectedfirst).Height - ((DataGridView)selectedlabels[i]).Height);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                        }

                    }

                }
            }
            // Pictures are handled after labels and grids, and every element is cast straight to
            // PictureBox with no fallback. With selectedfirst null, the reference is
            // selectedpic[0], chosen separately from the first loop.
            for (int i = 0; i < selectedpic.Count; i++)
            {
                // When the picture list has its own reference, selectedpic[0] keeps its place and
                // the other pictures move to its bottom edge.
                if (selectedfirst == null)
                {
                    // The old frame is painted white before the move for the same reason as in the
                    // label loop: the rectangle is built from the current Location and size.
                    pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i]).Location.X, ((PictureBox)selectedpic[0]).Location.Y + ((PictureBox)selectedpic[0]).Height - ((PictureBox)selectedpic[i]).Height);
                    // The new Y is picY0 + picHeight0 - itemHeight. For example, with a reference
                    // at Y 50 and Height 60, a picture with Height 20 moves to Y 90, so both end
                    // at 110.
                    pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                }
                else
                {
                    // This handles a picture reference, which lines up the pictures with
                    // selectedfirst.
                    if (selectedfirst is PictureBox)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i]).Location.X, ((PictureBox)selectedfirst).Location.Y + ((PictureBox)selectedfirst).Height - ((PictureBox)selectedpic[i]).Height);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    }
                    // Pictures can be lined up with a Label reference, which places them on the
                    // same bottom line as the labels moved above.
                    if (selectedfirst is Label)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i]).Location.X, ((Label)selectedfirst).Location.Y + ((Label)selectedfirst).Height - ((PictureBox)selectedpic[i]).Height);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    }
                    // This handles a grid reference, which gives pictures the grid's bottom edge,
                    // at gridY + gridHeight.
                    if (selectedfirst is DataGridView)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i]).Location.X, ((DataGridView)selectedfirst).Location.Y + ((DataGridView)selectedfirst).Height - ((PictureBox)selectedpic[i]).Height);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the Width of each selected item to the reference item's Width, leaving Location and
        /// Height alone, so left edges stay put and right edges move. The reference is chosen and
        /// types are dispatched as in AlignBottoms_Click: selectedfirst for both lists when set,
        /// otherwise selectedlabels[0] for labels and grids and selectedpic[0] for pictures. For
        /// example, with a reference Width of 120, an item at X 30 with Width 80 gets Width 120,
        /// and its right edge moves from 110 to 150.
        /// </summary>
        private void MakeSameWidth_Click(object sender, EventArgs e)
        {

            // Items in selectedlabels that are not Labels throw on the cast and fall through to the
            // DataGridView handling in the catch.
            for (int i = 0; i < selectedlabels.Count; i++)
            {
                // Try path: the item is taken to be a Label. In the null case selectedlabels[0] is
                // also cast to Label, so only a Label paired with a Label reference completes
                // here.
                try
                {
                    // No reference chosen: each label takes the width of selectedlabels[0], and
                    // for i = 0 the width stays the same.
                    if (selectedfirst == null)
                    {
                        // The white frame uses the old Width, so it has to come before the resize.
                        // Drawn afterwards, it would cover only the new size, and the right side
                        // of the old outline would stay when the item shrinks.
                        pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                        ((Label)selectedlabels[i]).Width = ((Label)selectedlabels[0]).Width;
                        // The black frame is drawn with the new Width. In the example above, the
                        // outline runs from X 29 to X 150.
                        pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                    }
                    else
                    {
                        // Only one of these separate tests can match, since the three control
                        // types are unrelated.
                        if (selectedfirst is Label)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            ((Label)selectedlabels[i]).Width = ((Label)selectedfirst).Width;
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                        }
                        // A label can take its width from a picture reference chosen from the
                        // other list.
                        if (selectedfirst is PictureBox)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            ((Label)selectedlabels[i]).Width = ((PictureBox)selectedfirst).Width;
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);

                        }
                        // A label can take its width from a grid reference, so labels and grids
                        // end up equally wide.
                        if (selectedfirst is DataGridView)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                            ((Label)selectedlabels[i]).Width = ((DataGridView)selectedfirst).Width;
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);

                        }
                    }

                }
                catch
                {
                    // In this catch the pairings are tried in a different order from
                    // AlignBottoms_Click: grid with grid, then Label item with grid reference,
                    // then grid item with Label reference.
                    if (selectedfirst == null)
                    {
                        try
                        {
                            // A Label item fails on this first cast. A grid item paired with a
                            // Label reference draws its white frame, then fails on the reference
                            // cast.
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Width = ((DataGridView)selectedlabels[0]).Width;
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                        }
                        catch
                        {
                            try
                            {
                                // This handles a Label item that takes the width of a grid at
                                // selectedlabels[0]. Its white frame was already drawn in the try,
                                // before the Label cast of the reference failed.
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);
                                ((Label)selectedlabels[i]).Width = ((DataGridView)selectedlabels[0]).Width;
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[i]).Location.X - 1, ((Label)selectedlabels[i]).Location.Y - 1, ((Label)selectedlabels[i]).Width + 1, ((Label)selectedlabels[i]).Height + 1);

                            }
                            catch
                            {
                                // This handles a grid item that takes the width of a Label at
                                // selectedlabels[0]. It is reached only after both earlier
                                // pairings failed, and it is the last one tried.
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                ((DataGridView)selectedlabels[i]).Width = ((Label)selectedlabels[0]).Width;
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);

                            }
                        }
                    }
                    else
                    {
                        // With selectedfirst set, a grid item lands here after its Label cast
                        // failed in the try.
                        if (selectedfirst is DataGridView)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Width = ((DataGridView)selectedfirst).Width;
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                        }
                        // This handles a grid item that takes the width of a picture reference.
                        if (selectedfirst is PictureBox)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Width = ((PictureBox)selectedfirst).Width;
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);

                        }
                        // This handles a grid item that takes the width of a Label reference.
                        if (selectedfirst is Label)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Width = ((Label)selectedfirst).Width;
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);

                        }

                    }

                }
            }

            // Pictures are resized from selectedpic, with each element cast straight to PictureBox
            // and no fallback.
            for (int i = 0; i < selectedpic.Count; i++)
            {
                // With no reference chosen, selectedpic[0] sets the width for the pictures only,
                // separately from the label and grid reference.
                if (selectedfirst == null)
                {
                    // The white frame goes over the old size before Width changes, for the same
                    // reason as in the label loop.
                    pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    ((PictureBox)selectedpic[i]).Width = ((PictureBox)selectedpic[0]).Width;
                    pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                }
                else
                {
                    // This handles a picture reference, which gives every picture the width of
                    // selectedfirst.
                    if (selectedfirst is PictureBox)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        ((PictureBox)selectedpic[i]).Width = ((PictureBox)selectedfirst).Width;
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    }
                    // This handles a Label reference, so pictures can be made as wide as a label.
                    if (selectedfirst is Label)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        ((PictureBox)selectedpic[i]).Width = ((Label)selectedfirst).Width;
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    }
                    // This handles a grid reference, which gives pictures the grid's width while
                    // their X, Y and Height are kept.
                    if (selectedfirst is DataGridView)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        ((PictureBox)selectedpic[i]).Width = ((DataGridView)selectedfirst).Width;
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    }
                }
            }
        }

    }

}
