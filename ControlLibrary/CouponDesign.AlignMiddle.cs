/*
 * Centres the selected controls on a shared horizontal middle line and leaves each control's X
 * position untouched. The click handler reads two selection lists held by the class:
 * selectedlabels for labels and grids, and selectedpic for picture boxes. It also reads an
 * optional reference control in selectedfirst. When selectedfirst is set, every entry in both
 * lists is centred on it. When it is null, each list is centred on its own first entry, so the two
 * groups are not lined up with each other. Around each move the frame on pageGraphics is drawn in
 * white at the old spot and in black at the new one.
 */
using System;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using DataAccess;
using BarcodeLib;

namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        /// <summary>
        /// Each new Y is the reference Y plus half the reference height minus half the moved
        /// control's height, using integer division. For example, a reference at Y=100 with height
        /// 40 has its middle at 120; for a control of height 21, 21/2 is 10, so the control moves
        /// to Y=110. Only Location.Y changes; sizes and X positions stay as they were.
        /// </summary>
        private void AlignMiddles_Click(object sender, EventArgs e)
        {
            // selectedlabels holds both labels and grids. The code first treats each entry as a
            // Label, and a failed cast sends it to the catch below, where it is handled as a
            // DataGridView.
            for (int i = 0; i < selectedlabels.Count; i++)
            {
                // A Label entry is handled fully here, unless the anchor cast also fails, which
                // happens when no reference is set and selectedlabels[0] is a grid.
                try
                {
                    // With no chosen reference, the list's first entry is the anchor. For i = 0
                    // the formula returns the same Y, so the anchor stays where it is.
                    if (selectedfirst == null)
                    {

                        // The frame runs from X-1 to X+Width and from Y-1 to Y+Height, one pixel
                        // outside the control on every side. Drawing it white before the move
                        // paints over the old outline.
                        pageGraphics.DrawRectangle(Pens.White, ((Label)(selectedlabels[i])).Location.X - 1, ((Label)(selectedlabels[i])).Location.Y - 1, ((Label)(selectedlabels[i])).Width + 1, ((Label)(selectedlabels[i])).Height + 1);
                        ((Label)(selectedlabels[i])).Location = new Point(((Label)(selectedlabels[i])).Location.X, ((Label)(selectedlabels[0])).Location.Y + ((Label)(selectedlabels[0])).Height / 2 - ((Label)(selectedlabels[i])).Height / 2);
                        // Drawn after Location changes, so the black frame marks the new position.
                        pageGraphics.DrawRectangle(Pens.Black, ((Label)(selectedlabels[i])).Location.X - 1, ((Label)(selectedlabels[i])).Location.Y - 1, ((Label)(selectedlabels[i])).Width + 1, ((Label)(selectedlabels[i])).Height + 1);
                    }
                    else
                    {
                        // The three type tests are separate ifs, but Label, PictureBox and
                        // DataGridView are distinct classes, so at most one matches. A reference
                        // of any other type leaves the entry where it is.
                        if (selectedfirst is Label)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((Label)(selectedlabels[i])).Location.X - 1, ((Label)(selectedlabels[i])).Location.Y - 1, ((Label)(selectedlabels[i])).Width + 1, ((Label)(selectedlabels[i])).Height + 1);
                            ((Label)(selectedlabels[i])).Location = new Point(((Label)(selectedlabels[i])).Location.X, ((Label)(selectedfirst)).Location.Y + ((Label)(selectedfirst)).Height / 2 - ((Label)(selectedlabels[i])).Height / 2);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)(selectedlabels[i])).Location.X - 1, ((Label)(selectedlabels[i])).Location.Y - 1, ((Label)(selectedlabels[i])).Width + 1, ((Label)(selectedlabels[i])).Height + 1);
                        }
                        if (selectedfirst is PictureBox)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((Label)(selectedlabels[i])).Location.X - 1, ((Label)(selectedlabels[i])).Location.Y - 1, ((Label)(selectedlabels[i])).Width + 1, ((Label)(selectedlabels[i])).Height + 1);
                            ((Label)(selectedlabels[i])).Location = new Point(((Label)(selectedlabels[i])).Location.X, ((PictureBox)(selectedfirst)).Location.Y + ((PictureBox)(selectedfirst)).Height / 2 - ((Label)(selectedlabels[i])).Height / 2);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)(selectedlabels[i])).Location.X - 1, ((Label)(selectedlabels[i])).Location.Y - 1, ((Label)(selectedlabels[i])).Width + 1, ((Label)(selectedlabels[i])).Height + 1);
                        }
                        // A grid reference supplies its Location and Height exactly as a label
                        // would; only the cast differs.
                        if (selectedfirst is DataGridView)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((Label)(selectedlabels[i])).Location.X - 1, ((Label)(selectedlabels[i])).Location.Y - 1, ((Label)(selectedlabels[i])).Width + 1, ((Label)(selectedlabels[i])).Height + 1);
                            ((Label)(selectedlabels[i])).Location = new Point(((Label)(selectedlabels[i])).Location.X, ((DataGridView)(selectedfirst)).Location.Y + ((DataGridView)(selectedfirst)).Height / 2 - ((Label)(selectedlabels[i])).Height / 2);
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)(selectedlabels[i])).Location.X - 1, ((Label)(selectedlabels[i])).Location.Y - 1, ((Label)(selectedlabels[i])).Width + 1, ((Label)(selectedlabels[i])).Height + 1);
                        }
                    }
                }
                catch
                {
                    // Control reaches here in two cases: the entry is not a Label, or it is a
                    // Label whose anchor selectedlabels[0] is not. The nested tries then work
                    // through grid on grid, grid on label, and label on grid, in that order.
                    if (selectedfirst == null)
                    {
                        // Succeeds only when both the entry and selectedlabels[0] are grids. If
                        // the entry is a grid but the anchor is a label, the white frame is drawn
                        // first and the anchor cast on the next line throws.
                        try
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)(selectedlabels[i])).Location.X - 1, ((DataGridView)(selectedlabels[i])).Location.Y - 1, ((DataGridView)(selectedlabels[i])).Width + 1, ((DataGridView)(selectedlabels[i])).Height + 1);
                            ((DataGridView)(selectedlabels[i])).Location = new Point(((DataGridView)(selectedlabels[i])).Location.X, ((DataGridView)(selectedlabels[0])).Location.Y + ((DataGridView)(selectedlabels[0])).Height / 2 - ((DataGridView)(selectedlabels[i])).Height / 2);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)(selectedlabels[i])).Location.X - 1, ((DataGridView)(selectedlabels[i])).Location.Y - 1, ((DataGridView)(selectedlabels[i])).Width + 1, ((DataGridView)(selectedlabels[i])).Height + 1);
                        }
                        catch
                        {
                            // Grid entry centred on a Label anchor. The white frame is drawn a
                            // second time, over the same rectangle the failed attempt above
                            // already painted.
                            try
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)(selectedlabels[i])).Location.X - 1, ((DataGridView)(selectedlabels[i])).Location.Y - 1, ((DataGridView)(selectedlabels[i])).Width + 1, ((DataGridView)(selectedlabels[i])).Height + 1);
                                ((DataGridView)(selectedlabels[i])).Location = new Point(((DataGridView)(selectedlabels[i])).Location.X, ((Label)(selectedlabels[0])).Location.Y + ((Label)(selectedlabels[0])).Height / 2 - ((DataGridView)(selectedlabels[i])).Height / 2);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)(selectedlabels[i])).Location.X - 1, ((DataGridView)(selectedlabels[i])).Location.Y - 1, ((DataGridView)(selectedlabels[i])).Width + 1, ((DataGridView)(selectedlabels[i])).Height + 1);
                            }
                            catch
                            {
                                // Last fallback, where the entry is a Label and the anchor is a
                                // grid. The outer try had already drawn the white frame before its
                                // anchor cast failed, so this call repeats the same rectangle.
                                pageGraphics.DrawRectangle(Pens.White, ((Label)(selectedlabels[i])).Location.X - 1, ((Label)(selectedlabels[i])).Location.Y - 1, ((Label)(selectedlabels[i])).Width + 1, ((Label)(selectedlabels[i])).Height + 1);
                                ((Label)(selectedlabels[i])).Location = new Point(((Label)(selectedlabels[i])).Location.X, ((DataGridView)(selectedlabels[0])).Location.Y + ((DataGridView)(selectedlabels[0])).Height / 2 - ((Label)(selectedlabels[i])).Height / 2);
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)(selectedlabels[i])).Location.X - 1, ((Label)(selectedlabels[i])).Location.Y - 1, ((Label)(selectedlabels[i])).Width + 1, ((Label)(selectedlabels[i])).Height + 1);

                            }
                        }
                    }
                    else
                    {
                        // Here selectedfirst is set and the entry is treated as a grid. No Label
                        // case is needed, because a Label entry with a reference set never leaves
                        // the try above.
                        if (selectedfirst is Label)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)(selectedlabels[i])).Location.X - 1, ((DataGridView)(selectedlabels[i])).Location.Y - 1, ((DataGridView)(selectedlabels[i])).Width + 1, ((DataGridView)(selectedlabels[i])).Height + 1);
                            ((DataGridView)(selectedlabels[i])).Location = new Point(((DataGridView)(selectedlabels[i])).Location.X, ((Label)(selectedfirst)).Location.Y + ((Label)(selectedfirst)).Height / 2 - ((DataGridView)(selectedlabels[i])).Height / 2);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)(selectedlabels[i])).Location.X - 1, ((DataGridView)(selectedlabels[i])).Location.Y - 1, ((DataGridView)(selectedlabels[i])).Width + 1, ((DataGridView)(selectedlabels[i])).Height + 1);
                        }
                        if (selectedfirst is DataGridView)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)(selectedlabels[i])).Location.X - 1, ((DataGridView)(selectedlabels[i])).Location.Y - 1, ((DataGridView)(selectedlabels[i])).Width + 1, ((DataGridView)(selectedlabels[i])).Height + 1);
                            ((DataGridView)(selectedlabels[i])).Location = new Point(((DataGridView)(selectedlabels[i])).Location.X, ((DataGridView)(selectedfirst)).Location.Y + ((DataGridView)(selectedfirst)).Height / 2 - ((DataGridView)(selectedlabels[i])).Height / 2);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)(selectedlabels[i])).Location.X - 1, ((DataGridView)(selectedlabels[i])).Location.Y - 1, ((DataGridView)(selectedlabels[i])).Width + 1, ((DataGridView)(selectedlabels[i])).Height + 1);
                        }
                        // Same formula with a picture box as the reference; its Location.Y and
                        // Height give the middle line.
                        if (selectedfirst is PictureBox)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)(selectedlabels[i])).Location.X - 1, ((DataGridView)(selectedlabels[i])).Location.Y - 1, ((DataGridView)(selectedlabels[i])).Width + 1, ((DataGridView)(selectedlabels[i])).Height + 1);
                            ((DataGridView)(selectedlabels[i])).Location = new Point(((DataGridView)(selectedlabels[i])).Location.X, ((PictureBox)(selectedfirst)).Location.Y + ((PictureBox)(selectedfirst)).Height / 2 - ((DataGridView)(selectedlabels[i])).Height / 2);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)(selectedlabels[i])).Location.X - 1, ((DataGridView)(selectedlabels[i])).Location.Y - 1, ((DataGridView)(selectedlabels[i])).Width + 1, ((DataGridView)(selectedlabels[i])).Height + 1);
                        }
                    }



                }
            }
            // Picture boxes are handled after labels and grids, and each entry is cast straight to
            // PictureBox with no fallback.
            for (int i = 0; i < selectedpic.Count; i++)
            {
                // With no reference, the first picture box is the anchor, separate from the anchor
                // used for selectedlabels.
                if (selectedfirst == null)
                {

                    // White before the move and black after it, as in the label loop, so the
                    // outline follows the picture box.
                    pageGraphics.DrawRectangle(Pens.White, ((PictureBox)(selectedpic[i])).Location.X - 1, ((PictureBox)(selectedpic[i])).Location.Y - 1, ((PictureBox)(selectedpic[i])).Width + 1, ((PictureBox)(selectedpic[i])).Height + 1);
                    ((PictureBox)(selectedpic[i])).Location = new Point(((PictureBox)(selectedpic[i])).Location.X, ((PictureBox)(selectedpic[0])).Location.Y + ((PictureBox)(selectedpic[0])).Height / 2 - ((PictureBox)(selectedpic[i])).Height / 2);
                    pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)(selectedpic[i])).Location.X - 1, ((PictureBox)(selectedpic[i])).Location.Y - 1, ((PictureBox)(selectedpic[i])).Width + 1, ((PictureBox)(selectedpic[i])).Height + 1);
                }
                else
                {
                    // The reference comes from selectedfirst. Because X is kept, the pictures move
                    // only up or down onto the reference's middle line.
                    if (selectedfirst is Label)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)(selectedpic[i])).Location.X - 1, ((PictureBox)(selectedpic[i])).Location.Y - 1, ((PictureBox)(selectedpic[i])).Width + 1, ((PictureBox)(selectedpic[i])).Height + 1);
                        ((PictureBox)(selectedpic[i])).Location = new Point(((PictureBox)(selectedpic[i])).Location.X, ((Label)(selectedfirst)).Location.Y + ((Label)(selectedfirst)).Height / 2 - ((PictureBox)(selectedpic[i])).Height / 2);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)(selectedpic[i])).Location.X - 1, ((PictureBox)(selectedpic[i])).Location.Y - 1, ((PictureBox)(selectedpic[i])).Width + 1, ((PictureBox)(selectedpic[i])).Height + 1);
                    }
                    if (selectedfirst is DataGridView)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)(selectedpic[i])).Location.X - 1, ((PictureBox)(selectedpic[i])).Location.Y - 1, ((PictureBox)(selectedpic[i])).Width + 1, ((PictureBox)(selectedpic[i])).Height + 1);
                        ((PictureBox)(selectedpic[i])).Location = new Point(((PictureBox)(selectedpic[i])).Location.X, ((DataGridView)(selectedfirst)).Location.Y + ((DataGridView)(selectedfirst)).Height / 2 - ((PictureBox)(selectedpic[i])).Height / 2);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)(selectedpic[i])).Location.X - 1, ((PictureBox)(selectedpic[i])).Location.Y - 1, ((PictureBox)(selectedpic[i])).Width + 1, ((PictureBox)(selectedpic[i])).Height + 1);
                    }
                    // If selectedfirst is itself one of these picture boxes, that entry computes
                    // its own Y and does not move.
                    if (selectedfirst is PictureBox)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)(selectedpic[i])).Location.X - 1, ((PictureBox)(selectedpic[i])).Location.Y - 1, ((PictureBox)(selectedpic[i])).Width + 1, ((PictureBox)(selectedpic[i])).Height + 1);
                        ((PictureBox)(selectedpic[i])).Location = new Point(((PictureBox)(selectedpic[i])).Location.X, ((PictureBox)(selectedfirst)).Location.Y + ((PictureBox)(selectedfirst)).Height / 2 - ((PictureBox)(selectedpic[i])).Height / 2);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)(selectedpic[i])).Location.X - 1, ((PictureBox)(selectedpic[i])).Location.Y - 1, ((PictureBox)(selectedpic[i])).Width + 1, ((PictureBox)(selectedpic[i])).Height + 1);
                    }
                }
            }
        }
    }
}
