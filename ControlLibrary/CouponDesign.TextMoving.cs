/*
 * Lays out fields and graphics on a coupon page with the mouse: fields from fieldsListView are
 * dropped onto pagePanel, and selected labels and pictures are moved or resized by dragging.
 * FillParamList fills the list from m_Fielsd. A drop arrives at Text_DragDrop, which hands it to
 * TextDrag to place LabelBox inside pagePanel and write its position into CouponD. Text_MouseMove
 * shares mousedown, PrevX and PrevY with the release handlers: with no button held it picks the
 * cursor from where the pointer sits on a selected label, and with mousedown set that cursor
 * chooses the edit applied to every control in selectedlabels and selectedpic. Each edit draws a
 * one-pixel outline on pageGraphics, first in white over the old bounds, then in black around the
 * new ones. The mouse-up handlers reset the cursor to Arrow, clear mousedown and mousemo, and
 * leave a black outline around each selected control.
 */
using System.Drawing;
using System.Windows.Forms;
using DataAccess;

namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        /// <summary>
        /// Places LabelBox where a field was dropped, clamped to pagePanel, and copies the result into
        /// CouponD.
        /// </summary>
        public void TextDrag(object sender, DragEventArgs e)
        {
            // newX and newY receive the clamped position that both LabelBox and CouponD take at
            // the end.
            int newX;
            int newY;
            // The horizontal correction depends on the label's border and on m_RToL: 5 without a
            // FixedSingle border and 6 with one, or 22 and 23 when m_RToL is set. The bordered
            // case adds one pixel, as yOffset does below.
            var xOffset = LabelBox.BorderStyle != BorderStyle.FixedSingle
                ? DataAccess.BaseClass.m_RToL ? 22 : 5
                : DataAccess.BaseClass.m_RToL ? 23 : 6;
            // The vertical correction is 75, or 76 when LabelBox has a FixedSingle border; m_RToL
            // has no effect on it.
            var yOffset = 75;
            if (LabelBox.BorderStyle == BorderStyle.FixedSingle)
                ++yOffset;
            // e.X and e.Y are screen coordinates. Subtracting the form location, the panel
            // location, the grab point PrevX/PrevY and the fixed offset turns them into a position
            // inside pagePanel.
            var dx = e.X - (pagePanel.Location.X + Location.X + PrevX + xOffset);
            var dy = e.Y - (pagePanel.Location.Y + Location.Y + PrevY + yOffset);
            // A negative result means the corrected drop point lies left of or above the panel
            // origin, and it is snapped to 3 so the label sits just inside the top-left corner; 0,
            // 1 and 2 are kept as they are.
            var left = dx < 0 ? 3 : dx;
            var top = dy < 0 ? 3 : dy;
            // Keeps the right edge inside pagePanel. With a 400-pixel panel and a 100-pixel label,
            // any left above 300 becomes 297, three pixels short of the border, while exactly 300
            // is kept. This check runs after the negative snap, so a label wider than the panel
            // ends up with a negative newX.
            if (left > pagePanel.Size.Width - LabelBox.Size.Width)
                newX = pagePanel.Size.Width - LabelBox.Size.Width - 3;
            else
                newX = left;

            // Same clamp on the vertical axis: a top beyond the panel height minus the label
            // height becomes that difference minus 3.
            if (top > pagePanel.Size.Height - LabelBox.Size.Height)
                newY = pagePanel.Size.Height - LabelBox.Size.Height - 3;
            else
                newY = top;

            // The same numbers go to the control and to CouponD, so the stored X and Y match what
            // is shown; CouponD's width and height are not touched here.
            LabelBox.Location = new Point(newX, newY);
            CouponD.X = newX;
            CouponD.Y = newY;
            TextBoXRefresh();
        }

        public void TextBoXRefresh()
        {
        }

        /// <summary>
        /// Passes the drop event unchanged to TextDrag, which is public, so the same placement can
        /// also be reached without this handler.
        /// </summary>
        private void Text_DragDrop(object sender, DragEventArgs e)
        {
            TextDrag(sender, e);
        }

        private void pagePanel_DragOver(object sender, DragEventArgs e)
        {
            // Accepting every effect over pagePanel lets any drag source drop there.
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// Releasing the mouse over the field list clears all three drag flags, whichever of them
        /// was set.
        /// </summary>
        private void fieldsListView_MouseUp(object sender, MouseEventArgs e)
        {
            draggingField = false;
            draggingTable = false;
            draggingItem = false;
        }

        /// <summary>
        /// Builds the selectable field list. Each name in m_Fielsd becomes a datafelde whose
        /// display text is GetString(name), or the name itself when GetString returns an empty
        /// string, and whose second argument is the raw name. Avfield is appended to and not
        /// cleared, so entries already in it are listed too, and calling this twice adds each name
        /// twice.
        /// </summary>
        private void FillParamList()
        {
            foreach (string fieldName in m_Fielsd)
                ob1.Avfield.Add(new datafelde(
                    !(GetString(fieldName) == "") ? GetString(fieldName) : fieldName, fieldName));

            // The list view is cleared and rebuilt from the whole of Avfield, in Avfield's order.
            fieldsListView.Items.Clear();
            for (var index = 0; index < ob1.Avfield.Count; ++index)
            {
                // Each FieldItem shows the datafelde Name as its text and keeps Feldname and
                // GuidValue alongside it in m_FieldName and m_ValueGUID.
                var fieldItem = new FieldItem();
                fieldItem.Text = ((datafelde)ob1.Avfield[index]).Name;
                fieldItem.m_FieldName = ((datafelde)ob1.Avfield[index]).Feldname;
                fieldItem.m_ValueGUID = ((datafelde)ob1.Avfield[index]).GuidValue;
                fieldsListView.Items.Add(fieldItem);
            }
        }

        /// <summary>
        /// A drag over a placed text control allows only Move, whereas pagePanel accepts every
        /// effect.
        /// </summary>
        private void text_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Ends a press on a text control. Each selected entry gets its outline drawn in white and
        /// then in black at the same bounds, which leaves a black frame one pixel outside the
        /// control.
        /// </summary>
        private void Text_Mouseup(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Arrow;
            // Each entry is cast to Label inside a try block with an empty catch, so an entry that
            // throws, for example one that is not a Label, is skipped and the loop goes on.
            for (var index = 0; index < selectedlabels.Count; ++index)
                try
                {
                    // Outline geometry used throughout: a label at (10, 20) sized 50 by 15 gives a
                    // rectangle at (9, 19), 51 by 16, with edges at x 9 and 60 and y 19 and 35.
                    // Those are the pixels just outside the control, which spans x 10 to 59 and y
                    // 20 to 34.
                    pageGraphics.DrawRectangle(Pens.White,
                        ((Label)selectedlabels[index]).Location.X - 1,
                        ((Label)selectedlabels[index]).Location.Y - 1,
                        ((Label)selectedlabels[index]).Width + 1,
                        ((Label)selectedlabels[index]).Height + 1);
                    pageGraphics.DrawRectangle(Pens.Black,
                        ((Label)selectedlabels[index]).Location.X - 1,
                        ((Label)selectedlabels[index]).Location.Y - 1,
                        ((Label)selectedlabels[index]).Width + 1,
                        ((Label)selectedlabels[index]).Height + 1);
                }
                catch
                {
                }

            // Cursor was set to Arrow at the top, so this clears mousedown and ends the move or
            // resize that Text_MouseMove performs while it is set.
            if (Cursor == Cursors.Arrow)
                mousedown = false;
            // mousemo, set when hovering finds an edge, is cleared on every release.
            mousemo = false;
        }

        /// <summary>
        /// Same release handling for pictures: each entry of selectedpic is cast to Control and has
        /// its outline redrawn white then black. There is no try block here, so an entry that
        /// cannot be cast throws out of the handler.
        /// </summary>
        private void pic_Mouseup(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Arrow;
            for (var index = 0; index < selectedpic.Count; ++index)
            {
                pageGraphics.DrawRectangle(Pens.White,
                    ((Control)selectedpic[index]).Location.X - 1,
                    ((Control)selectedpic[index]).Location.Y - 1,
                    ((Control)selectedpic[index]).Width + 1,
                    ((Control)selectedpic[index]).Height + 1);
                pageGraphics.DrawRectangle(Pens.Black,
                    ((Control)selectedpic[index]).Location.X - 1,
                    ((Control)selectedpic[index]).Location.Y - 1,
                    ((Control)selectedpic[index]).Width + 1,
                    ((Control)selectedpic[index]).Height + 1);
            }

            if (Cursor == Cursors.Arrow)
                mousedown = false;
            mousemo = false;
        }

        /// <summary>
        /// Runs on each mouse move over a text control, with sender as that control and e in its
        /// client coordinates. With no button held it only chooses the cursor. With mousedown set
        /// it applies the move or resize that cursor stands for to all of selectedlabels and
        /// selectedpic, measuring the pointer against PrevX and PrevY.
        /// </summary>
        private void Text_MouseMove(object sender, MouseEventArgs e)
        {
            var flag1 = false;
            // flag1 becomes true when sender is itself one of the selected labels, compared by
            // reference; the hover cursor is changed only for those.
            for (var index = 0; index < selectedlabels.Count; ++index)
                if (sender == selectedlabels[index])
                {
                    flag1 = true;
                    break;
                }

            if (!mousedown)
            {
                if (flag1 && mouseselect)
                {
                    // Hit test against the control edges. For a 100 by 20 label, x from 6 to 94
                    // together with y from 6 to 14 is the interior and shows the Hand cursor for
                    // moving. Outside that, only exact pixel columns and rows count as an edge,
                    // and other pixels near an edge leave the cursor as it was.
                    if (e.X < ((Control)sender).Width - 5 && e.X > 5 && e.Y < ((Control)sender).Height - 5 &&
                        e.Y > 5)
                    {
                        Cursor = Cursors.Hand;
                    }
                    else if (e.X + 2 == ((Control)sender).Width)
                    {
                        // Right edge: the column at Width minus 2, which is x 98 on a 100-wide
                        // label.
                        Cursor = Cursors.SizeWE;
                        mousemo = true;
                    }
                    else if (e.X + 1 == 0 || e.X - 1 == 0)
                    {
                        // Left edge: e.X of 1 or -1.
                        Cursor = Cursors.SizeWE;
                        mousemo = true;
                    }
                    else if (e.Y + 1 == 0 || e.Y - 1 == 0)
                    {
                        // Top edge: e.Y of 1 or -1. The left-edge test comes first, so a corner
                        // pixel such as (1, 1) gives SizeWE.
                        Cursor = Cursors.SizeNS;
                        mousemo = true;
                    }
                    else if (((Control)sender).Height == e.Y + 2)
                    {
                        // Bottom edge: the row at Height minus 2.
                        Cursor = Cursors.SizeNS;
                        mousemo = true;
                    }
                }
            }

            // Hovering ends here. Everything below changes controls and needs mousedown, which the
            // release handlers clear.
            if (!mousedown)
                return;
            // With the button held, the cursor chosen while hovering is the mode: SizeWE resizes
            // horizontally, SizeNS vertically, SizeNWSE both ways, and any other cursor moves the
            // selection.
            if (Cursor == Cursors.SizeWE)
            {
                // The half of the sender under the pointer decides which edge moves. With Width
                // 100, Width/2 is 50 in integer division, so e.X of 49 or more drags the right
                // edge and anything smaller drags the left edge.
                if (e.X + 1 >= ((Control)sender).Width/2)
                {
                    // Both branches of the type test do the same work: each selected control
                    // erases its outline, changes its width by the horizontal mouse delta and gets
                    // a new outline.
                    for (var index = 0; index < selectedlabels.Count; ++index)
                        if (selectedlabels[index] is Label)
                        {
                            // The white rectangle is drawn before Width changes, so it paints over
                            // the old frame while the old bounds still apply.
                            pageGraphics.DrawRectangle(Pens.White,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                            ((Control)selectedlabels[index]).Width = ((Control)selectedlabels[index]).Width +
                                                                         (e.X - PrevX);
                            pageGraphics.DrawRectangle(Pens.Black,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                        }
                        else
                        {
                            pageGraphics.DrawRectangle(Pens.White,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                            ((Control)selectedlabels[index]).Width = ((Control)selectedlabels[index]).Width +
                                                                         (e.X - PrevX);
                            pageGraphics.DrawRectangle(Pens.Black,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                        }

                    // Pictures in selectedpic get the same width change as labels, so a mixed
                    // selection resizes together.
                    for (var index = 0; index < selectedpic.Count; ++index)
                    {
                        pageGraphics.DrawRectangle(Pens.White,
                            ((Control)selectedpic[index]).Location.X - 1,
                            ((Control)selectedpic[index]).Location.Y - 1,
                            ((Control)selectedpic[index]).Width + 1,
                            ((Control)selectedpic[index]).Height + 1);
                        ((Control)selectedpic[index]).Width = ((Control)selectedpic[index]).Width +
                                                                   (e.X - PrevX);
                        pageGraphics.DrawRectangle(Pens.Black,
                            ((Control)selectedpic[index]).Location.X - 1,
                            ((Control)selectedpic[index]).Location.Y - 1,
                            ((Control)selectedpic[index]).Width + 1,
                            ((Control)selectedpic[index]).Height + 1);
                    }

                    // Dragging the right edge leaves the sender's left side in place, so the
                    // pointer keeps advancing in its coordinates. PrevX and PrevY are reset so the
                    // next event adds only the new delta: moving 10 pixels right in two steps of 5
                    // widens by 5 and then 5, not 5 and then 10.
                    PrevX = e.X;
                    PrevY = e.Y;
                }
                else
                {
                    // Left-edge drag: each control shifts by the delta and its width changes by
                    // the opposite amount, so its right edge stays put. The sender moves with the
                    // pointer, so e.X measured inside it returns toward PrevX, and PrevX therefore
                    // stays as the fixed grab point instead of being reset.
                    for (var index = 0; index < selectedlabels.Count; ++index)
                        if (selectedlabels[index] is Label)
                        {
                            pageGraphics.DrawRectangle(Pens.White,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                            ((Control)selectedlabels[index]).Location = new Point(
                                ((Control)selectedlabels[index]).Location.X + (e.X - PrevX),
                                ((Control)selectedlabels[index]).Location.Y);
                            ((Control)selectedlabels[index]).Width = ((Control)selectedlabels[index]).Width -
                                                                         (e.X - PrevX);
                            pageGraphics.DrawRectangle(Pens.Black,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                        }
                        else
                        {
                            pageGraphics.DrawRectangle(Pens.White,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                            ((Control)selectedlabels[index]).Location = new Point(
                                ((Control)selectedlabels[index]).Location.X + (e.X - PrevX),
                                ((Control)selectedlabels[index]).Location.Y);
                            ((Control)selectedlabels[index]).Width = ((Control)selectedlabels[index]).Width -
                                                                         (e.X - PrevX);
                            pageGraphics.DrawRectangle(Pens.Black,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                        }

                    // Pictures get the same left-edge shift and width change as the labels.
                    for (var index = 0; index < selectedpic.Count; ++index)
                    {
                        pageGraphics.DrawRectangle(Pens.White,
                            ((Control)selectedpic[index]).Location.X - 1,
                            ((Control)selectedpic[index]).Location.Y - 1,
                            ((Control)selectedpic[index]).Width + 1,
                            ((Control)selectedpic[index]).Height + 1);
                        ((Control)selectedpic[index]).Location = new Point(
                            ((Control)selectedpic[index]).Location.X + (e.X - PrevX),
                            ((Control)selectedpic[index]).Location.Y);
                        ((Control)selectedpic[index]).Width = ((Control)selectedpic[index]).Width -
                                                                   (e.X - PrevX);
                        pageGraphics.DrawRectangle(Pens.Black,
                            ((Control)selectedpic[index]).Location.X - 1,
                            ((Control)selectedpic[index]).Location.Y - 1,
                            ((Control)selectedpic[index]).Width + 1,
                            ((Control)selectedpic[index]).Height + 1);
                    }
                }

                // SizeWE leaves the handler here, so the picture move loop at the end does not
                // run.
                return;
            }
            else if (Cursor == Cursors.SizeNS)
            {
                // Vertical counterpart of the width logic. With Height 20, Height/2 is 10, so e.Y
                // of 9 or more drags the bottom edge and smaller values drag the top edge.
                if (e.Y + 1 >= ((Control)sender).Height/2)
                {
                    // Bottom edge: height grows by e.Y minus PrevY for every selected label and,
                    // below, every picture.
                    for (var index = 0; index < selectedlabels.Count; ++index)
                        if (selectedlabels[index] is Label)
                        {
                            pageGraphics.DrawRectangle(Pens.White,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                            ((Control)selectedlabels[index]).Height = ((Control)selectedlabels[index]).Height +
                                                                          (e.Y - PrevY);
                            pageGraphics.DrawRectangle(Pens.Black,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                        }
                        else
                        {
                            pageGraphics.DrawRectangle(Pens.White,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                            ((Control)selectedlabels[index]).Height = ((Control)selectedlabels[index]).Height +
                                                                          (e.Y - PrevY);
                            pageGraphics.DrawRectangle(Pens.Black,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                        }

                    for (var index = 0; index < selectedpic.Count; ++index)
                    {
                        pageGraphics.DrawRectangle(Pens.White,
                            ((Control)selectedpic[index]).Location.X - 1,
                            ((Control)selectedpic[index]).Location.Y - 1,
                            ((Control)selectedpic[index]).Width + 1,
                            ((Control)selectedpic[index]).Height + 1);
                        ((Control)selectedpic[index]).Height = ((Control)selectedpic[index]).Height +
                                                                    (e.Y - PrevY);
                        pageGraphics.DrawRectangle(Pens.Black,
                            ((Control)selectedpic[index]).Location.X - 1,
                            ((Control)selectedpic[index]).Location.Y - 1,
                            ((Control)selectedpic[index]).Width + 1,
                            ((Control)selectedpic[index]).Height + 1);
                    }

                    // Reset for the same reason as the right-edge case: dragging the bottom edge
                    // leaves the sender's top in place.
                    PrevX = e.X;
                    PrevY = e.Y;
                }
                else
                {
                    // Top edge: each control's top moves by the vertical delta and its height
                    // changes by the opposite amount, keeping the bottom fixed. PrevY stays as the
                    // grab point because the sender moves with the pointer.
                    for (var index = 0; index < selectedlabels.Count; ++index)
                        if (selectedlabels[index] is Label)
                        {
                            pageGraphics.DrawRectangle(Pens.White,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                            ((Control)selectedlabels[index]).Location = new Point(
                                ((Control)selectedlabels[index]).Location.X,
                                ((Control)selectedlabels[index]).Location.Y + (e.Y - PrevY));
                            ((Control)selectedlabels[index]).Height = ((Control)selectedlabels[index]).Height -
                                                                          (e.Y - PrevY);
                            pageGraphics.DrawRectangle(Pens.Black,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                        }
                        else
                        {
                            pageGraphics.DrawRectangle(Pens.White,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                            ((Control)selectedlabels[index]).Location = new Point(
                                ((Control)selectedlabels[index]).Location.X,
                                ((Control)selectedlabels[index]).Location.Y + (e.Y - PrevY));
                            ((Control)selectedlabels[index]).Height = ((Control)selectedlabels[index]).Height -
                                                                          (e.Y - PrevY);
                            pageGraphics.DrawRectangle(Pens.Black,
                                ((Control)selectedlabels[index]).Location.X - 1,
                                ((Control)selectedlabels[index]).Location.Y - 1,
                                ((Control)selectedlabels[index]).Width + 1,
                                ((Control)selectedlabels[index]).Height + 1);
                        }

                    for (var index = 0; index < selectedpic.Count; ++index)
                    {
                        pageGraphics.DrawRectangle(Pens.White,
                            ((Control)selectedpic[index]).Location.X - 1,
                            ((Control)selectedpic[index]).Location.Y - 1,
                            ((Control)selectedpic[index]).Width + 1,
                            ((Control)selectedpic[index]).Height + 1);
                        ((Control)selectedpic[index]).Location = new Point(
                            ((Control)selectedpic[index]).Location.X,
                            ((Control)selectedpic[index]).Location.Y + (e.Y - PrevY));
                        ((Control)selectedpic[index]).Height = ((Control)selectedpic[index]).Height -
                                                                    (e.Y - PrevY);
                        pageGraphics.DrawRectangle(Pens.Black,
                            ((Control)selectedpic[index]).Location.X - 1,
                            ((Control)selectedpic[index]).Location.Y - 1,
                            ((Control)selectedpic[index]).Width + 1,
                            ((Control)selectedpic[index]).Height + 1);
                    }
                }

                // SizeNS also returns before the picture loop at the end.
                return;
            }
            else if (Cursor == Cursors.SizeNWSE)
            {
                // Corner resize grows width and height together by the two deltas, with the
                // top-left corner fixed.
                for (var index = 0; index < selectedlabels.Count; ++index)
                    if (selectedlabels[index] is Label)
                    {
                        pageGraphics.DrawRectangle(Pens.White,
                            ((Control)selectedlabels[index]).Location.X - 1,
                            ((Control)selectedlabels[index]).Location.Y - 1,
                            ((Control)selectedlabels[index]).Width + 1,
                            ((Control)selectedlabels[index]).Height + 1);
                        ((Control)selectedlabels[index]).Width = ((Control)selectedlabels[index]).Width +
                                                                     (e.X - PrevX);
                        ((Control)selectedlabels[index]).Height = ((Control)selectedlabels[index]).Height +
                                                                      (e.Y - PrevY);
                        pageGraphics.DrawRectangle(Pens.Black,
                            ((Control)selectedlabels[index]).Location.X - 1,
                            ((Control)selectedlabels[index]).Location.Y - 1,
                            ((Control)selectedlabels[index]).Width + 1,
                            ((Control)selectedlabels[index]).Height + 1);
                    }
                    else
                    {
                        pageGraphics.DrawRectangle(Pens.White,
                            ((Control)selectedlabels[index]).Location.X - 1,
                            ((Control)selectedlabels[index]).Location.Y - 1,
                            ((Control)selectedlabels[index]).Width + 1,
                            ((Control)selectedlabels[index]).Height + 1);
                        ((Control)selectedlabels[index]).Width = ((Control)selectedlabels[index]).Width +
                                                                     (e.X - PrevX);
                        ((Control)selectedlabels[index]).Height = ((Control)selectedlabels[index]).Height +
                                                                      (e.Y - PrevY);
                        pageGraphics.DrawRectangle(Pens.Black,
                            ((Control)selectedlabels[index]).Location.X - 1,
                            ((Control)selectedlabels[index]).Location.Y - 1,
                            ((Control)selectedlabels[index]).Width + 1,
                            ((Control)selectedlabels[index]).Height + 1);
                    }

                for (var index = 0; index < selectedpic.Count; ++index)
                {
                    pageGraphics.DrawRectangle(Pens.White,
                        ((Control)selectedpic[index]).Location.X - 1,
                        ((Control)selectedpic[index]).Location.Y - 1,
                        ((Control)selectedpic[index]).Width + 1,
                        ((Control)selectedpic[index]).Height + 1);
                    ((Control)selectedpic[index]).Width = ((Control)selectedpic[index]).Width +
                                                               (e.X - PrevX);
                    ((Control)selectedpic[index]).Height = ((Control)selectedpic[index]).Height +
                                                                (e.Y - PrevY);
                    pageGraphics.DrawRectangle(Pens.Black,
                        ((Control)selectedpic[index]).Location.X - 1,
                        ((Control)selectedpic[index]).Location.Y - 1,
                        ((Control)selectedpic[index]).Width + 1,
                        ((Control)selectedpic[index]).Height + 1);
                }

                // The Prev values are updated after the corner resize. This branch does not
                // return, so the picture loop at the end still runs, but with PrevX equal to e.X
                // and PrevY equal to e.Y its delta is zero and it only redraws each picture
                // outline in place.
                PrevX = e.X;
                PrevY = e.Y;
            }
            else
            {
                // Move: every selected label shifts by the pointer's offset from the grab point.
                // PrevX and PrevY are not updated, because the sender moves with the pointer and e
                // stays measured from its own corner; dragging 7 pixels right moves the labels 7
                // and brings e.X back to PrevX.
                for (var index = 0; index < selectedlabels.Count; ++index)
                    if (selectedlabels[index] is Label)
                    {
                        pageGraphics.DrawRectangle(Pens.White,
                            ((Control)selectedlabels[index]).Location.X - 1,
                            ((Control)selectedlabels[index]).Location.Y - 1,
                            ((Control)selectedlabels[index]).Width + 1,
                            ((Control)selectedlabels[index]).Height + 1);
                        var x = e.X - PrevX + ((Control)selectedlabels[index]).Location.X;
                        var y = e.Y - PrevY + ((Control)selectedlabels[index]).Location.Y;
                        ((Control)selectedlabels[index]).Location = new Point(x, y);
                        pageGraphics.DrawRectangle(Pens.Black,
                            ((Control)selectedlabels[index]).Location.X - 1,
                            ((Control)selectedlabels[index]).Location.Y - 1,
                            ((Control)selectedlabels[index]).Width + 1,
                            ((Control)selectedlabels[index]).Height + 1);
                        // After each shift, the coordinate boxes are refilled from
                        // GetDataFromObject(sender). With several labels selected, X, Y, H and W
                        // therefore show the sender's values, fetched once per label.
                        CouponD = GetDataFromObject(sender);
                        X.Text = CouponD.X.ToString();
                        Y.Text = CouponD.Y.ToString();
                        H.Text = CouponD.H.ToString();
                        W.Text = CouponD.W.ToString();
                    }
                    else
                    {
                        pageGraphics.DrawRectangle(Pens.White,
                            ((Control)selectedlabels[index]).Location.X - 1,
                            ((Control)selectedlabels[index]).Location.Y - 1,
                            ((Control)selectedlabels[index]).Width + 1,
                            ((Control)selectedlabels[index]).Height + 1);
                        var x = e.X - PrevX + ((Control)selectedlabels[index]).Location.X;
                        var y = e.Y - PrevY + ((Control)selectedlabels[index]).Location.Y;
                        ((Control)selectedlabels[index]).Location = new Point(x, y);
                        pageGraphics.DrawRectangle(Pens.Black,
                            ((Control)selectedlabels[index]).Location.X - 1,
                            ((Control)selectedlabels[index]).Location.Y - 1,
                            ((Control)selectedlabels[index]).Width + 1,
                            ((Control)selectedlabels[index]).Height + 1);
                        CouponD = GetDataFromObject(sender);
                        X.Text = CouponD.X.ToString();
                        Y.Text = CouponD.Y.ToString();
                        H.Text = CouponD.H.ToString();
                        W.Text = CouponD.W.ToString();
                    }
            }

            // Reached after a move or a corner resize. In the move case each picture shifts by the
            // same delta as the labels, so labels and pictures travel together.
            for (var index = 0; index < selectedpic.Count; ++index)
            {
                pageGraphics.DrawRectangle(Pens.White,
                    ((Control)selectedpic[index]).Location.X - 1,
                    ((Control)selectedpic[index]).Location.Y - 1,
                    ((Control)selectedpic[index]).Width + 1,
                    ((Control)selectedpic[index]).Height + 1);
                var x = e.X - PrevX + ((Control)selectedpic[index]).Location.X;
                var y = e.Y - PrevY + ((Control)selectedpic[index]).Location.Y;
                ((Control)selectedpic[index]).Location = new Point(x, y);
                pageGraphics.DrawRectangle(Pens.Black,
                    ((Control)selectedpic[index]).Location.X - 1,
                    ((Control)selectedpic[index]).Location.Y - 1,
                    ((Control)selectedpic[index]).Width + 1,
                    ((Control)selectedpic[index]).Height + 1);
            }
        }
    }
}
