/*
 * Handles layout editing on the coupon design form: centering and resizing selected elements,
 * dragging, selecting and nudging picture boxes, and the save prompt on close. Selection lives in
 * two shared lists, selectedlabels for labels and data grids and selectedpic for pictures, with
 * selectedfirst as an optional alignment reference. pageGraphics draws a black outline around each
 * selected element and a white one to erase it, so each move or resize erases the old outline
 * before changing bounds and redraws it after. Pic_MouseDown sets PicBox, CouponD and the press
 * point PrevX/PrevY, which PicDrag and Pic_PreviewKeyDown then read, so a picture must be pressed
 * before it can be dropped or nudged. Position and size changes to PicBox are mirrored into
 * CouponD, and doyouwanttosave decides whether closing asks to save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using BarcodeLib;
using System.Drawing.Imaging;
using DataAccess;

namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        #region ******  יצירת מסמך חדש  ******

        /// <summary>
        /// Centers each selected element horizontally on a reference element and keeps its Y. With
        /// selectedfirst set, all labels, grids and pictures center on it. With selectedfirst null,
        /// labels and grids center on selectedlabels[0] and pictures on selectedpic[0]. The new X
        /// is the reference X plus half its width minus half the element's width, using integer
        /// division: a reference at X=100 and 80 wide, with an element 40 wide, gives 100 + 40 - 20
        /// = 120. Element 0 of a list centers on itself and stays put.
        /// </summary>
        private void AlignCenter_Click(object sender, System.EventArgs e)
        {
            // selectedlabels holds both Label and DataGridView objects. The Label cast is tried
            // first, and a failed cast sends the element to the catch branch, which handles it as
            // a DataGridView.
            for (int ix = 0; ix < selectedlabels.Count; ix++)
            {
                try
                {
                    // With no reference, selectedlabels[0] is also cast to Label. If it is a grid,
                    // that cast throws after the white outline is drawn, and the catch branch
                    // redoes the element against a grid reference.
                    if (selectedfirst == null)
                    {
                        // The outline is erased at the old bounds before the move, or it would
                        // stay behind on the page. The black outline is drawn again once the new
                        // location is set.
                        pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[ix]).Location.X - 1, ((Label)selectedlabels[ix]).Location.Y - 1, ((Label)selectedlabels[ix]).Width + 1, ((Label)selectedlabels[ix]).Height + 1);
                        ((Label)selectedlabels[ix]).Location = new Point(((Label)selectedlabels[0]).Location.X + ((Label)selectedlabels[0]).Width / 2 - ((Label)selectedlabels[ix]).Width / 2, ((Label)selectedlabels[ix]).Location.Y);
                        pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[ix]).Location.X - 1, ((Label)selectedlabels[ix]).Location.Y - 1, ((Label)selectedlabels[ix]).Width + 1, ((Label)selectedlabels[ix]).Height + 1);
                        continue;
                    }
                    else
                    {
                        // Three separate type checks pick the cast for selectedfirst; a reference
                        // of any other type leaves the element where it is.
                        if (selectedfirst is Label)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[ix]).Location.X - 1, ((Label)selectedlabels[ix]).Location.Y - 1, ((Label)selectedlabels[ix]).Width + 1, ((Label)selectedlabels[ix]).Height + 1);
                            ((Label)selectedlabels[ix]).Location = new Point(((Label)selectedfirst).Location.X + ((Label)selectedfirst).Width / 2 - ((Label)selectedlabels[ix]).Width / 2, ((Label)selectedlabels[ix]).Location.Y);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[ix]).Location.X - 1, ((Label)selectedlabels[ix]).Location.Y - 1, ((Label)selectedlabels[ix]).Width + 1, ((Label)selectedlabels[ix]).Height + 1);
                        }
                        if (selectedfirst is DataGridView)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[ix]).Location.X - 1, ((Label)selectedlabels[ix]).Location.Y - 1, ((Label)selectedlabels[ix]).Width + 1, ((Label)selectedlabels[ix]).Height + 1);
                            ((Label)selectedlabels[ix]).Location = new Point(((DataGridView)selectedfirst).Location.X + ((DataGridView)selectedfirst).Width / 2 - ((Label)selectedlabels[ix]).Width / 2, ((Label)selectedlabels[ix]).Location.Y);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[ix]).Location.X - 1, ((Label)selectedlabels[ix]).Location.Y - 1, ((Label)selectedlabels[ix]).Width + 1, ((Label)selectedlabels[ix]).Height + 1);
                        }
                        if (selectedfirst is PictureBox)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[ix]).Location.X - 1, ((Label)selectedlabels[ix]).Location.Y - 1, ((Label)selectedlabels[ix]).Width + 1, ((Label)selectedlabels[ix]).Height + 1);
                            ((Label)selectedlabels[ix]).Location = new Point(((PictureBox)selectedfirst).Location.X + ((PictureBox)selectedfirst).Width / 2 - ((Label)selectedlabels[ix]).Width / 2, ((Label)selectedlabels[ix]).Location.Y);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[ix]).Location.X - 1, ((Label)selectedlabels[ix]).Location.Y - 1, ((Label)selectedlabels[ix]).Width + 1, ((Label)selectedlabels[ix]).Height + 1);
                        }
                    }
                }
                catch
                {

                    // This branch is reached when a cast failed, so element ix or element 0 is a
                    // grid. The nested tries test the pairings in turn: grid on grid, then label
                    // on grid, then grid on label. Each pairing that does not fit throws at a cast
                    // before the location is changed.
                    if (selectedfirst == null)
                    {
                        try
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[ix]).Location.X - 1, ((DataGridView)selectedlabels[ix]).Location.Y - 1, ((DataGridView)selectedlabels[ix]).Width + 1, ((DataGridView)selectedlabels[ix]).Height + 1);
                            ((DataGridView)selectedlabels[ix]).Location = new Point(((DataGridView)selectedlabels[0]).Location.X + ((DataGridView)selectedlabels[0]).Width / 2 - ((DataGridView)selectedlabels[ix]).Width / 2, ((DataGridView)selectedlabels[ix]).Location.Y);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[ix]).Location.X - 1, ((DataGridView)selectedlabels[ix]).Location.Y - 1, ((DataGridView)selectedlabels[ix]).Width + 1, ((DataGridView)selectedlabels[ix]).Height + 1);
                            continue;
                        }
                        catch
                        {
                            try
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[ix]).Location.X - 1, ((Label)selectedlabels[ix]).Location.Y - 1, ((Label)selectedlabels[ix]).Width + 1, ((Label)selectedlabels[ix]).Height + 1);
                                ((Label)selectedlabels[ix]).Location = new Point(((DataGridView)selectedlabels[0]).Location.X + ((DataGridView)selectedlabels[0]).Width / 2 - ((Label)selectedlabels[ix]).Width / 2, ((Label)selectedlabels[ix]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[ix]).Location.X - 1, ((Label)selectedlabels[ix]).Location.Y - 1, ((Label)selectedlabels[ix]).Width + 1, ((Label)selectedlabels[ix]).Height + 1);
                            }
                            catch
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[ix]).Location.X - 1, ((DataGridView)selectedlabels[ix]).Location.Y - 1, ((DataGridView)selectedlabels[ix]).Width + 1, ((DataGridView)selectedlabels[ix]).Height + 1);
                                ((DataGridView)selectedlabels[ix]).Location = new Point(((Label)selectedlabels[0]).Location.X + ((Label)selectedlabels[0]).Width / 2 - ((DataGridView)selectedlabels[ix]).Width / 2, ((DataGridView)selectedlabels[ix]).Location.Y);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[ix]).Location.X - 1, ((DataGridView)selectedlabels[ix]).Location.Y - 1, ((DataGridView)selectedlabels[ix]).Width + 1, ((DataGridView)selectedlabels[ix]).Height + 1);
                            }
                            continue;
                        }
                    }

                    // With a reference set, element ix is handled as a grid here, because its
                    // Label cast in the try branch failed.
                    if (selectedfirst is Label)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[ix]).Location.X - 1, ((DataGridView)selectedlabels[ix]).Location.Y - 1, ((DataGridView)selectedlabels[ix]).Width + 1, ((DataGridView)selectedlabels[ix]).Height + 1);
                        ((DataGridView)selectedlabels[ix]).Location = new Point(((Label)selectedfirst).Location.X + ((Label)selectedfirst).Width / 2 - ((DataGridView)selectedlabels[ix]).Width / 2, ((DataGridView)selectedlabels[ix]).Location.Y);
                        pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[ix]).Location.X - 1, ((DataGridView)selectedlabels[ix]).Location.Y - 1, ((DataGridView)selectedlabels[ix]).Width + 1, ((DataGridView)selectedlabels[ix]).Height + 1);
                    }
                    if (selectedfirst is DataGridView)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[ix]).Location.X - 1, ((DataGridView)selectedlabels[ix]).Location.Y - 1, ((DataGridView)selectedlabels[ix]).Width + 1, ((DataGridView)selectedlabels[ix]).Height + 1);
                        ((DataGridView)selectedlabels[ix]).Location = new Point(((DataGridView)selectedfirst).Location.X + ((DataGridView)selectedfirst).Width / 2 - ((DataGridView)selectedlabels[ix]).Width / 2, ((DataGridView)selectedlabels[ix]).Location.Y);
                        pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[ix]).Location.X - 1, ((DataGridView)selectedlabels[ix]).Location.Y - 1, ((DataGridView)selectedlabels[ix]).Width + 1, ((DataGridView)selectedlabels[ix]).Height + 1);
                    }
                    if (selectedfirst is PictureBox)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[ix]).Location.X - 1, ((DataGridView)selectedlabels[ix]).Location.Y - 1, ((DataGridView)selectedlabels[ix]).Width + 1, ((DataGridView)selectedlabels[ix]).Height + 1);
                        ((DataGridView)selectedlabels[ix]).Location = new Point(((PictureBox)selectedfirst).Location.X + ((PictureBox)selectedfirst).Width / 2 - ((DataGridView)selectedlabels[ix]).Width / 2, ((DataGridView)selectedlabels[ix]).Location.Y);
                        pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[ix]).Location.X - 1, ((DataGridView)selectedlabels[ix]).Location.Y - 1, ((DataGridView)selectedlabels[ix]).Width + 1, ((DataGridView)selectedlabels[ix]).Height + 1);
                    }
                }
            }

            // Pictures need no try, since every entry of selectedpic is cast straight to
            // PictureBox. With no reference they center on selectedpic[0], not on any label.
            for (int ix = 0; ix < selectedpic.Count; ix++)
            {
                if (selectedfirst == null)
                {
                    pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[ix]).Location.X - 1, ((PictureBox)selectedpic[ix]).Location.Y - 1, ((PictureBox)selectedpic[ix]).Width + 1, ((PictureBox)selectedpic[ix]).Height + 1);
                    ((PictureBox)selectedpic[ix]).Location = new Point(((PictureBox)selectedpic[0]).Location.X + ((PictureBox)selectedpic[0]).Width / 2 - ((PictureBox)selectedpic[ix]).Width / 2, ((PictureBox)selectedpic[ix]).Location.Y);
                    pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[ix]).Location.X - 1, ((PictureBox)selectedpic[ix]).Location.Y - 1, ((PictureBox)selectedpic[ix]).Width + 1, ((PictureBox)selectedpic[ix]).Height + 1);
                    continue;
                }
                else
                {
                    if (selectedfirst is DataGridView)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[ix]).Location.X - 1, ((PictureBox)selectedpic[ix]).Location.Y - 1, ((PictureBox)selectedpic[ix]).Width + 1, ((PictureBox)selectedpic[ix]).Height + 1);
                        ((PictureBox)selectedpic[ix]).Location = new Point(((DataGridView)selectedfirst).Location.X + ((DataGridView)selectedfirst).Width / 2 - ((PictureBox)selectedpic[ix]).Width / 2, ((PictureBox)selectedpic[ix]).Location.Y);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[ix]).Location.X - 1, ((PictureBox)selectedpic[ix]).Location.Y - 1, ((PictureBox)selectedpic[ix]).Width + 1, ((PictureBox)selectedpic[ix]).Height + 1);
                    }
                    if (selectedfirst is Label)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[ix]).Location.X - 1, ((PictureBox)selectedpic[ix]).Location.Y - 1, ((PictureBox)selectedpic[ix]).Width + 1, ((PictureBox)selectedpic[ix]).Height + 1);
                        ((PictureBox)selectedpic[ix]).Location = new Point(((Label)selectedfirst).Location.X + ((Label)selectedfirst).Width / 2 - ((PictureBox)selectedpic[ix]).Width / 2, ((PictureBox)selectedpic[ix]).Location.Y);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[ix]).Location.X - 1, ((PictureBox)selectedpic[ix]).Location.Y - 1, ((PictureBox)selectedpic[ix]).Width + 1, ((PictureBox)selectedpic[ix]).Height + 1);
                    }
                    if (selectedfirst is PictureBox)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[ix]).Location.X - 1, ((PictureBox)selectedpic[ix]).Location.Y - 1, ((PictureBox)selectedpic[ix]).Width + 1, ((PictureBox)selectedpic[ix]).Height + 1);
                        ((PictureBox)selectedpic[ix]).Location = new Point(((PictureBox)selectedfirst).Location.X + ((PictureBox)selectedfirst).Width / 2 - ((PictureBox)selectedpic[ix]).Width / 2, ((PictureBox)selectedpic[ix]).Location.Y);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[ix]).Location.X - 1, ((PictureBox)selectedpic[ix]).Location.Y - 1, ((PictureBox)selectedpic[ix]).Width + 1, ((PictureBox)selectedpic[ix]).Height + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Gives every selected element the width and height of element 0 of its own list. Labels
        /// and grids copy selectedlabels[0], and pictures copy selectedpic[0], so the two lists are
        /// never sized to match each other. Locations stay as they are, so elements grow or shrink
        /// from their top-left corner.
        /// </summary>
        private void SameSizeAsFirst_Click(object sender, System.EventArgs e)
        {
            for (int ix = 0; ix < selectedlabels.Count; ix++)
            {
                // A failed Label cast means the element is a DataGridView. Element 0 is read as
                // a Control, so it may be a label or a grid either way.
                try
                {
                    // The outline is erased before the size changes; otherwise parts of the old
                    // frame would remain on the page.
                    pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[ix]).Location.X - 1, ((Label)selectedlabels[ix]).Location.Y - 1, ((Label)selectedlabels[ix]).Width + 1, ((Label)selectedlabels[ix]).Height + 1);
                    ((Label)selectedlabels[ix]).Width = ((Control)selectedlabels[0]).Width;
                    ((Label)selectedlabels[ix]).Height = ((Control)selectedlabels[0]).Height;
                    pageGraphics.DrawRectangle(Pens.Black, ((Label)selectedlabels[ix]).Location.X - 1, ((Label)selectedlabels[ix]).Location.Y - 1, ((Label)selectedlabels[ix]).Width + 1, ((Label)selectedlabels[ix]).Height + 1);
                }
                catch
                {
                    pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[ix]).Location.X - 1, ((DataGridView)selectedlabels[ix]).Location.Y - 1, ((DataGridView)selectedlabels[ix]).Width + 1, ((DataGridView)selectedlabels[ix]).Height + 1);
                    ((DataGridView)selectedlabels[ix]).Width = ((Control)selectedlabels[0]).Width;
                    ((DataGridView)selectedlabels[ix]).Height = ((Control)selectedlabels[0]).Height;
                    pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[ix]).Location.X - 1, ((DataGridView)selectedlabels[ix]).Location.Y - 1, ((DataGridView)selectedlabels[ix]).Width + 1, ((DataGridView)selectedlabels[ix]).Height + 1);
                }
            }
            // Pictures take the size of selectedpic[0]; for example, a first picture of 120x60
            // makes each selected picture 120x60. An empty list leaves the loop with nothing to
            // do.
            for (int ix = 0; ix < selectedpic.Count; ix++)
            {
                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[ix]).Location.X - 1, ((PictureBox)selectedpic[ix]).Location.Y - 1, ((PictureBox)selectedpic[ix]).Width + 1, ((PictureBox)selectedpic[ix]).Height + 1);
                ((PictureBox)selectedpic[ix]).Width = ((PictureBox)selectedpic[0]).Width;
                ((PictureBox)selectedpic[ix]).Height = ((PictureBox)selectedpic[0]).Height;
                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[ix]).Location.X - 1, ((PictureBox)selectedpic[ix]).Location.Y - 1, ((PictureBox)selectedpic[ix]).Width + 1, ((PictureBox)selectedpic[ix]).Height + 1);
            }
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
        }

        private void SaveAs_Click(object sender, System.EventArgs e)
        {
            // Save-as runs at once, without the doyouwanttosave check that FormClosing uses.
            SaveAs();
        }

        #endregion

        #region PicBox

        private void Pic_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Drop events pass their arguments to PicDrag unchanged, so the placement rules live
            // in that one method.
            PicDrag(sender, e);
        }

        /// <summary>
        /// Turns the drop point into a location on pagePanel for PicBox and copies it into CouponD, so
        /// the stored layout follows the screen.
        /// </summary>
        public void PicDrag(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // The drop point e.X/e.Y is in screen coordinates, so the panel and form locations are
            // subtracted. PrevX/PrevY, the press point inside the picture saved by Pic_MouseDown,
            // are subtracted too, so the picture keeps the spot where it was grabbed. The fixed
            // offsets are one pixel larger with a FixedSingle border, and X uses a larger one when
            // BaseClass.m_RToL is set. Example, left-to-right without border: e.X=500, panel X=50,
            // form X=100 and PrevX=10 give 500 - (50 + 100 + 10 + 5) = 335.
            int newLocationX = 0;
            int newLocationY = 0;
            if (PicBox.BorderStyle == BorderStyle.FixedSingle)
            {
                if (BaseClass.m_RToL == true)
                {
                    newLocationX = e.X - (pagePanel.Location.X + this.Location.X + PrevX + 23);
                    newLocationY = e.Y - (pagePanel.Location.Y + this.Location.Y + PrevY + 76);
                }
                else
                {
                    newLocationX = e.X - (pagePanel.Location.X + this.Location.X + PrevX + 6);
                    newLocationY = e.Y - (pagePanel.Location.Y + this.Location.Y + PrevY + 76);
                }
            }
            else
            {
                if (BaseClass.m_RToL == true)
                {
                    newLocationX = e.X - (pagePanel.Location.X + this.Location.X + PrevX + 22);
                    newLocationY = e.Y - (pagePanel.Location.Y + this.Location.Y + PrevY + 75);
                }
                else
                {
                    newLocationX = e.X - (pagePanel.Location.X + this.Location.X + PrevX + 5);
                    newLocationY = e.Y - (pagePanel.Location.Y + this.Location.Y + PrevY + 75);
                }
            }

            // Clamps the location to stay inside pagePanel. A negative value snaps to 3, and a value
            // past the far edge snaps to 3 pixels inside it. Example: panel 400 wide, picture 100
            // wide, computed X=320 gives X=297.
            if (newLocationX < 0) newLocationX = 3;
            if (newLocationY < 0) newLocationY = 3;
            if (newLocationX > pagePanel.Size.Width - PicBox.Size.Width) newLocationX = pagePanel.Size.Width - PicBox.Size.Width - 3;
            if (newLocationY > pagePanel.Size.Height - PicBox.Size.Height) newLocationY = pagePanel.Size.Height - PicBox.Size.Height - 3;

            // sender is not used here; the control that moves is PicBox, set by the last
            // Pic_MouseDown. CouponD gets the same clamped values.
            PicBox.Location = new Point(newLocationX, newLocationY);
            CouponD.X = newLocationX;
            CouponD.Y = newLocationY;
        }

        /// <summary>
        /// Updates the selection for a pressed picture and records the state that the drop and key
        /// handlers read. It then enables the alignment tools only for a selection of several
        /// labels or grids with no pictures.
        /// </summary>
        private void Pic_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The group box is shown and the picture is focused on every press, before any
            // selection logic, so this picture receives keyboard input.
            colorGroupBox.Visible = true;
            ((PictureBox)sender).Focus();
            // CouponD is reloaded from the pressed picture on each press, so later key and drop
            // changes are written to this picture's record.
            CouponD = GetDataFromObject(sender);

            // A press on the rightmost pixel column only starts a mouse operation. It sets mousemo
            // and leaves the selection unchanged; PicBox follows CouponD to the pressed picture.
            if (e.X + 1 == 0 || e.X + 1 == ((PictureBox)sender).Width)
            {
                PicBox = (PictureBox)sender;
                mousedown = true;
                mousemo = true;
                PrevX = e.X;
                PrevY = e.Y;
            }
            else
            {
                // l stays true unless the picture is already selected. Ctrl-click only adds to the
                // selection, so a Ctrl press on a selected picture leaves it selected.
                bool l = true;

                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    for (int i = 0; i < selectedpic.Count; i++)
                        if (sender == selectedpic[i])
                        {
                            l = false;
                            break;
                        }

                    if (l == true)
                    {
                        selectedpic.Add(sender);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)sender).Location.X - 1, ((PictureBox)sender).Location.Y - 1, ((PictureBox)sender).Width + 1, ((PictureBox)sender).Height + 1);
                    }

                    mousedown = true;
                }
                else
                {
                    // A plain press on an already selected picture keeps the whole selection as it
                    // is. A press on an unselected picture replaces the selection with this one
                    // picture.
                    bool gg = false;

                    for (int i = 0; i < selectedpic.Count; i++)
                        if (sender == selectedpic[i])
                        {
                            gg = true;
                            mousedown = true;
                            break;
                        }

                    if (gg == false)
                    {
                        for (int ix = 0; ix < selectedpic.Count; ix++)
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[ix]).Location.X - 1, ((PictureBox)selectedpic[ix]).Location.Y - 1, ((PictureBox)selectedpic[ix]).Width + 1, ((PictureBox)selectedpic[ix]).Height + 1);

                        // Here the DataGridView cast is tried first and Label in the catch, the
                        // opposite order to the align and size handlers. Either way, each element
                        // has its white outline drawn to erase it.
                        for (int ix = 0; ix < selectedlabels.Count; ix++)
                        {
                            try
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[ix]).Location.X - 1, ((DataGridView)selectedlabels[ix]).Location.Y - 1, ((DataGridView)selectedlabels[ix]).Width + 1, ((DataGridView)selectedlabels[ix]).Height + 1);
                            }
                            catch
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((Label)selectedlabels[ix]).Location.X - 1, ((Label)selectedlabels[ix]).Location.Y - 1, ((Label)selectedlabels[ix]).Width + 1, ((Label)selectedlabels[ix]).Height + 1);
                            }

                        }

                        // Both lists are cleared only after every outline is erased, because the
                        // lists are what locate those outlines.
                        selectedpic.Clear();
                        selectedlabels.Clear();

                        selectedpic.Add(sender);

                        mousedown = true;
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)sender).Location.X - 1, ((PictureBox)sender).Location.Y - 1, ((PictureBox)sender).Width + 1, ((PictureBox)sender).Height + 1);
                    }
                }

                // PrevX/PrevY hold the press point inside the picture. PicDrag subtracts them so
                // that a drop keeps the grab offset.
                PicBox = (PictureBox)sender;

                PrevX = e.X;
                PrevY = e.Y;
            }

            // After a normal press the pressed picture is always in selectedpic, so the tools end
            // up disabled. They can be enabled only after a rightmost-column press, which leaves
            // the selection alone, while two or more labels or grids and no pictures are selected.
            if (selectedlabels.Count > 1 && selectedpic.Count == 0)
            {
                AlignBottoms.Enabled = true;
                AlignCenter.Enabled = true;
                AlignTops.Enabled = true;
                AlignRight.Enabled = true;
                AlignLeft.Enabled = true;
                MakeSameHeight.Enabled = true;
                MakeSameWidth.Enabled = true;
                MakeSameSize.Enabled = true;
                Increasehorizontalspacing.Enabled = true;
                Increaseverticalspacing.Enabled = true;
                decreasehorizontalspacing.Enabled = true;
                decreaseverticalspacing.Enabled = true;
                removehorizspacing.Enabled = true;
                removeverticalspacing.Enabled = true;
                AlignMiddles.Enabled = true;

            }
            else
            {
                AlignBottoms.Enabled = false;
                AlignCenter.Enabled = false;
                AlignTops.Enabled = false;
                AlignRight.Enabled = false;
                AlignLeft.Enabled = false;
                MakeSameHeight.Enabled = false;
                MakeSameWidth.Enabled = false;
                MakeSameSize.Enabled = false;
                Increasehorizontalspacing.Enabled = false;
                Increaseverticalspacing.Enabled = false;
                decreasehorizontalspacing.Enabled = false;
                decreaseverticalspacing.Enabled = false;
                removehorizspacing.Enabled = false;
                removeverticalspacing.Enabled = false;
                AlignMiddles.Enabled = false;
            }
        }

        private void Pic_DoubleClick(object sender, System.EventArgs e)
        {
            // Marks the design as changed, which is one of the conditions FormClosing checks
            // before asking to save. It also loads CouponD for this picture and sets ObjectType to
            // "pic".
            doyouwanttosave = true;
            CouponD = GetDataFromObject(sender);

            ObjectType = "pic";
        }

        /// <summary>
        /// Arrow keys act on PicBox, the last pressed picture, one pixel at a time, and each change
        /// is repeated in CouponD. With Ctrl held they change width or height by one; otherwise
        /// they move the picture. Moving left or up happens only while X or Y is above 3, so 3 is
        /// the lowest value reached: X=4 goes to 3, and the next Left is ignored.
        /// </summary>
        private void Pic_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    PicBox.Size = new Size(PicBox.Size.Width - 1, PicBox.Size.Height);
                    CouponD.W -= 1;
                }
                else if (PicBox.Location.X > 3)
                {
                    PicBox.Location = new Point(PicBox.Location.X - 1, PicBox.Location.Y);
                    CouponD.X--;
                }
            }

            if (e.KeyCode == Keys.Up)
            {
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    PicBox.Size = new Size(PicBox.Size.Width, PicBox.Size.Height - 1);
                    CouponD.H -= 1;
                }
                else if (PicBox.Location.Y > 3)
                {
                    PicBox.Location = new Point(PicBox.Location.X, PicBox.Location.Y - 1);
                    CouponD.Y--;
                }
            }

            // Moving right stops once the right edge is 3 pixels inside the panel. With a panel
            // 400 wide and a picture 100 wide, X=296 gives 396 < 397, so X becomes 297; after that
            // 397 < 397 fails. This matches the far limit in PicDrag.
            if (e.KeyCode == Keys.Right)
            {
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    PicBox.Size = new Size(PicBox.Size.Width + 1, PicBox.Size.Height);
                    CouponD.W++;
                }
                else if (PicBox.Location.X + PicBox.Size.Width < pagePanel.Size.Width - 3)
                {
                    PicBox.Location = new Point(PicBox.Location.X + 1, PicBox.Location.Y);
                    CouponD.X++;
                }
            }
            // The four checks are separate ifs, but a key event carries one KeyCode, so at most
            // one of them acts.
            if (e.KeyCode == Keys.Down)
            {
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    PicBox.Size = new Size(PicBox.Size.Width, PicBox.Size.Height + 1);
                    CouponD.H++;
                }
                else if (PicBox.Location.Y + PicBox.Size.Height < pagePanel.Size.Height - 3)
                {
                    PicBox.Location = new Point(PicBox.Location.X, PicBox.Location.Y + 1);
                    CouponD.Y++;
                }
            }
        }

        #endregion

        #region סגירת מסמך/שינויים שנעשו ארגזי שירטוט

        private void CouponDesign_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nothing happens on close unless savedes is set.
            if (savedes)
            {
                // ob1 is cleared when layoutAccepted is false, whether or not the user goes on to
                // save.
                if (layoutAccepted == false)
                {
                    ob1 = null;
                }

                // The prompt appears only after doyouwanttosave was set. Answering No, like every
                // path here, lets the form close, since e.Cancel is never set.
                if (doyouwanttosave == true)
                    if ((MessageBox.Show("Do you want to save changes??", "Save Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                    {
                        // A designguid equal to Guid.Empty sends the save through SaveAs; any
                        // other value saves with SaveDes.
                        if ((designguid == Guid.Empty))
                        {
                            SaveAs();
                            return;
                        }
                        else
                            SaveDes();
                    }
            }
        }

        #endregion סגירת מסמך/שינויים שנעשו ארגזי שירטוט
    }
}
