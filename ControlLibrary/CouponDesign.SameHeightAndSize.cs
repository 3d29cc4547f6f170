/*
 * Gives each selected Label, DataGridView and PictureBox one reference height, or one reference
 * width and height, and redraws the selection frame around each on pageGraphics. Both handlers
 * read the same selection state: selectedfirst is the reference for all elements when it is set;
 * otherwise selectedlabels[0] serves the Label and grid list and selectedpic[0] serves the picture
 * list. Each element goes through three steps: its old frame is painted white, its size is
 * changed, and a black frame is painted at the new size. Items in the Label-or-grid list are told
 * apart by trying a Label cast and falling back to DataGridView casts in nested catch blocks,
 * while picture items are cast straight to PictureBox.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        /// <summary>
        /// Sets every selected element's Height to one reference height and redraws its selection
        /// frame. The reference is selectedfirst when it is set. Otherwise Labels and grids in
        /// selectedlabels follow selectedlabels[0], and pictures follow selectedpic[0]. Width and
        /// Location are never changed here.
        /// </summary>
        private void MakeSameHeight_Click(object sender, EventArgs e)
        {
            // selectedlabels is expected to hold only Labels and DataGridViews. Other types fall
            // through to the catch, and only the casts there decide what happens. An empty list
            // skips this loop.
            for (int c = 0; c < selectedlabels.Count; c++)
            {
                // Each item is first treated as a Label, so this try also works as a type test: an
                // InvalidCastException from the item cast or the reference cast sends control to
                // the catch. The three checks on selectedfirst are separate ifs, but a control
                // cannot be more than one of Label, PictureBox or DataGridView, so at most one of
                // them runs. If selectedfirst is any other type, none runs and the item keeps its
                // height and gets no frame.
                try
                {
                    // When selectedfirst is null, selectedlabels[0] is the reference. That element
                    // is set to its own height, so it stays unchanged.
                    if (selectedfirst == null)
                    {
                        // The frame starts one pixel above and left of the element and is one
                        // pixel wider and taller. DrawRectangle outlines x through x+width, so for
                        // an element at (10, 20) sized 50 by 15 the outline runs from (9, 19) to
                        // (60, 35). That is just outside the element's pixels 10–59 and 20–34.
                        // This white pass uses the old height, so it paints over the old frame.
                        pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                        ((System.Windows.Forms.Label)selectedlabels[c]).Height = ((System.Windows.Forms.Label)selectedlabels[0]).Height;
                        // The black frame is drawn after the Height assignment so it uses the new
                        // height. If it were drawn before, it would outline the old bounds.
                        pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                    }
                    else
                    {
                        // selectedfirst is read again on each pass. If it is also an entry in this
                        // list, it is assigned its own height and does not change.
                        if (selectedfirst is System.Windows.Forms.Label)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                            ((System.Windows.Forms.Label)selectedlabels[c]).Height = ((System.Windows.Forms.Label)selectedfirst).Height;
                            pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                        }
                        // A PictureBox reference gives Labels the picture's height through the
                        // same erase, resize and redraw steps.
                        if (selectedfirst is System.Windows.Forms.PictureBox)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                            ((System.Windows.Forms.Label)selectedlabels[c]).Height = ((System.Windows.Forms.PictureBox)selectedfirst).Height;
                            pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                        }
                        // The is-check has already passed, so the cast of selectedfirst succeeds,
                        // and an InvalidCastException in this branch comes from the item not being
                        // a Label.
                        if (selectedfirst is System.Windows.Forms.DataGridView)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                            ((System.Windows.Forms.Label)selectedlabels[c]).Height = ((System.Windows.Forms.DataGridView)selectedfirst).Height;
                            pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                        }
                    }
                }
                catch
                {
                    // This path is reached when the try block threw, most often because
                    // selectedlabels[c] or selectedlabels[0] is a DataGridView rather than a Label.
                    // The white frame may already have been drawn before the throw; the attempts
                    // below draw it again.
                    if (selectedfirst == null)
                    {
                        // First guess in the null case: the item and selectedlabels[0] are both
                        // grids. For [grid 100, grid 80], the second grid becomes 100 high.
                        try
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                            ((DataGridView)selectedlabels[c]).Height = ((DataGridView)selectedlabels[0]).Height;
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                        }
                        catch
                        {
                            // Second guess: a grid item with a Label reference. For [Label 20,
                            // grid 100], the first guess fails on the cast of selectedlabels[0]
                            // after its white frame is drawn, and this attempt sets the grid to
                            // 20.
                            try
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                                ((DataGridView)selectedlabels[c]).Height = ((System.Windows.Forms.Label)selectedlabels[0]).Height;
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);

                            }
                            catch
                            {
                                // Last guess: a Label item with a grid reference. For [grid 100,
                                // Label 20], the Label at index 1 threw on the reference cast in
                                // the try, and both guesses above failed on the item cast, so it
                                // becomes 100 high here. This attempt has no catch of its own, so
                                // if it throws, the exception leaves the handler before the
                                // pictures loop runs.
                                pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                                ((System.Windows.Forms.Label)selectedlabels[c]).Height = ((DataGridView)selectedlabels[0]).Height;
                                pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                            }
                        }
                    }
                    else
                    {
                        // With selectedfirst set, the catch treats the item as a grid. These casts
                        // are not guarded, so an item that is neither a Label nor a DataGridView
                        // throws out of the handler.
                        if (selectedfirst is System.Windows.Forms.Label)
                        {
                            // Example: selectedfirst is a Label 25 high, so a 200-high grid
                            // becomes 25 high, and its black frame is drawn at the smaller height.
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                            ((DataGridView)selectedlabels[c]).Height = ((System.Windows.Forms.Label)selectedfirst).Height;
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                        }
                        if (selectedfirst is System.Windows.Forms.PictureBox)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                            ((DataGridView)selectedlabels[c]).Height = ((System.Windows.Forms.PictureBox)selectedfirst).Height;
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                        }
                        if (selectedfirst is System.Windows.Forms.DataGridView)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                            ((DataGridView)selectedlabels[c]).Height = ((System.Windows.Forms.DataGridView)selectedfirst).Height;
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                        }
                    }
                }
            }
            // Pictures are handled after the whole Label-and-grid loop, and this loop has no try.
            // Every entry of selectedpic must therefore be a PictureBox, or an
            // InvalidCastException leaves the handler after the Labels and grids have already been
            // changed.
            for (int f = 0; f < selectedpic.Count; f++)
            {
                // When selectedfirst is null, pictures follow selectedpic[0], not
                // selectedlabels[0]. Labels and pictures can therefore end up with different
                // heights.
                if (selectedfirst == null)
                {
                    // For selectedpic = [40, 60] with no selectedfirst, the first picture keeps 40
                    // and the second goes from 60 to 40. The white pass erases the 60-high outline
                    // before the change.
                    pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                    ((System.Windows.Forms.PictureBox)selectedpic[f]).Height = ((System.Windows.Forms.PictureBox)selectedpic[0]).Height;
                    pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                }
                else
                {
                    // When selectedfirst is set, pictures follow the same reference as the Labels
                    // and grids, so all selected elements end with one height.
                    if (selectedfirst is System.Windows.Forms.Label)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                        ((System.Windows.Forms.PictureBox)selectedpic[f]).Height = ((System.Windows.Forms.Label)selectedfirst).Height;
                        pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                    }
                    // If selectedfirst is one of the selectedpic entries, it is assigned its own
                    // Height on its pass and stays unchanged, so later pictures read the same
                    // value.
                    if (selectedfirst is System.Windows.Forms.PictureBox)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                        ((System.Windows.Forms.PictureBox)selectedpic[f]).Height = ((System.Windows.Forms.PictureBox)selectedfirst).Height;
                        pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                    }
                    // As in the first loop, a selectedfirst of any other type leaves every picture
                    // as it was and draws no frames.
                    if (selectedfirst is System.Windows.Forms.DataGridView)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                        ((System.Windows.Forms.PictureBox)selectedpic[f]).Height = ((System.Windows.Forms.DataGridView)selectedfirst).Height;
                        pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Gives each selected element one reference Size, width and height together, using the
        /// same reference rules, frame redraw and type fallbacks as MakeSameHeight_Click. Location
        /// is not changed, so each element keeps its top-left corner and grows or shrinks to the
        /// right and down. Size is a value type, so each element receives its own copy of the
        /// reference's width and height.
        /// </summary>
        private void MakeSameSize_Click(object sender, EventArgs e)
        {
            // selectedlabels may mix Labels and DataGridViews. The try handles Label items, and the
            // catch handles grid items or a grid at index 0.
            for (int c = 0; c < selectedlabels.Count; c++)
            {
                // Same dispatch as the height handler: the Label cast either succeeds or throws
                // into the catch, where grid casts are tried.
                try
                {
                    // When selectedfirst is null, selectedlabels[0] supplies the Size for this list
                    // only. selectedpic[0] supplies it for the pictures below.
                    if (selectedfirst == null)
                    {
                        // The white outline must use the old Width and Height. Both change on
                        // assignment, so erasing after it would leave the old right and bottom
                        // edges on the surface.
                        pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                        ((System.Windows.Forms.Label)selectedlabels[c]).Size = ((System.Windows.Forms.Label)selectedlabels[0]).Size;
                        // Example: selectedlabels[0] is 80 by 20, and this item is 40 by 30 at (5,
                        // 5). The white outline covers (4, 4) to (45, 35), the item becomes 80 by
                        // 20, and the black outline runs from (4, 4) to (85, 25).
                        pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                    }
                    else
                    {
                        // With selectedfirst set, its Size is used instead of selectedlabels[0]
                        // for every element in both lists.
                        if (selectedfirst is System.Windows.Forms.Label)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                            ((System.Windows.Forms.Label)selectedlabels[c]).Size = ((System.Windows.Forms.Label)selectedfirst).Size;
                            pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                        }
                        if (selectedfirst is System.Windows.Forms.PictureBox)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                            ((System.Windows.Forms.Label)selectedlabels[c]).Size = ((System.Windows.Forms.PictureBox)selectedfirst).Size;
                            pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                        }
                        if (selectedfirst is System.Windows.Forms.DataGridView)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                            ((System.Windows.Forms.Label)selectedlabels[c]).Size = ((System.Windows.Forms.DataGridView)selectedfirst).Size;
                            pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                        }
                    }
                }
                catch
                {
                    // Reached when the item or selectedlabels[0] is a grid. In the null case, up
                    // to three pairings are tried in order: grid and grid, grid and Label, then
                    // Label and grid. The first pairing whose casts all succeed applies the Size.
                    if (selectedfirst == null)
                    {
                        try
                        {
                            // A failed cast of selectedlabels[0] here happens after the white
                            // outline is drawn, so the next attempt paints the same white outline
                            // again.
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                            ((DataGridView)selectedlabels[c]).Size = ((DataGridView)selectedlabels[0]).Size;
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                        }
                        catch
                        {
                            // This attempt is reached when selectedlabels[0] is not a DataGridView.
                            // It then assumes the item is a grid and the reference is a Label.
                            try
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                                ((DataGridView)selectedlabels[c]).Size = ((System.Windows.Forms.Label)selectedlabels[0]).Size;
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                            }
                            catch
                            {
                                // Label item with a grid reference: for [grid 300 by 120, Label 60
                                // by 20], the Label becomes 300 by 120. No catch guards this
                                // attempt, so a further throw ends the handler before any picture
                                // is resized.
                                pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                                ((System.Windows.Forms.Label)selectedlabels[c]).Size = ((DataGridView)selectedlabels[0]).Size;
                                pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[c]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[c]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[c]).Height + 1);
                            }
                        }
                    }
                    else
                    {
                        // The item is cast to DataGridView without a guard. If the try failed for
                        // any reason other than the item being a grid, this cast throws out of the
                        // handler.
                        if (selectedfirst is System.Windows.Forms.Label)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                            ((DataGridView)selectedlabels[c]).Size = ((System.Windows.Forms.Label)selectedfirst).Size;
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                        }
                        if (selectedfirst is System.Windows.Forms.PictureBox)
                        {
                            // The grid takes the picture's width and height, so a 150 by 100
                            // picture makes the grid 150 by 100.
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                            ((DataGridView)selectedlabels[c]).Size = ((System.Windows.Forms.PictureBox)selectedfirst).Size;
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                        }
                        if (selectedfirst is System.Windows.Forms.DataGridView)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                            ((DataGridView)selectedlabels[c]).Size = ((System.Windows.Forms.DataGridView)selectedfirst).Size;
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[c]).Location.X - 1, ((DataGridView)selectedlabels[c]).Location.Y - 1, ((DataGridView)selectedlabels[c]).Width + 1, ((DataGridView)selectedlabels[c]).Height + 1);
                        }
                    }
                }
            }
            // The picture loop sees the Label and grid changes already made but reads none of
            // them, because its reference is only selectedfirst or selectedpic[0].
            for (int f = 0; f < selectedpic.Count; f++)
            {
                if (selectedfirst == null)
                {
                    // With no selectedfirst, selectedpic[0] sets every picture's Size
                    // independently of selectedlabels[0]. For pictures sized [120 by 90, 64 by
                    // 64], the second becomes 120 by 90.
                    pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                    ((System.Windows.Forms.PictureBox)selectedpic[f]).Size = ((System.Windows.Forms.PictureBox)selectedpic[0]).Size;
                    pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                }
                else
                {
                    // A Label reference gives pictures the Label's exact width and height. How
                    // each image fits its new bounds depends on that PictureBox's own settings.
                    if (selectedfirst is System.Windows.Forms.Label)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                        ((System.Windows.Forms.PictureBox)selectedpic[f]).Size = ((System.Windows.Forms.Label)selectedfirst).Size;
                        pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                    }
                    if (selectedfirst is System.Windows.Forms.PictureBox)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                        ((System.Windows.Forms.PictureBox)selectedpic[f]).Size = ((System.Windows.Forms.PictureBox)selectedfirst).Size;
                        pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                    }
                    // A grid reference copies the grid's Size onto each picture, with the same
                    // white-then-black frame steps as the other branches.
                    if (selectedfirst is System.Windows.Forms.DataGridView)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                        ((System.Windows.Forms.PictureBox)selectedpic[f]).Size = ((System.Windows.Forms.DataGridView)selectedfirst).Size;
                        pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[f]).Height + 1);
                    }
                }
            }

        }
    }
}
