/*
 * Handles the align-left command of the coupon designer by giving each selected control a new X
 * while its Y stays the same. The reference X comes from selectedfirst when it is set, tested
 * against Label, PictureBox and DataGridView. When selectedfirst is null, the reference is the
 * first entry of each list. Because selectedlabels mixes two control types, each entry is first
 * treated as a Label, and a failed cast shows up as an exception whose catch retries the entry as
 * a DataGridView. Around each move, the old outline on pageGraphics is painted over in white and a
 * black one is drawn at the new spot, so pageGraphics must be usable when the click arrives.
 */
using System;
using System.Windows.Forms;

namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        #region header functions

        /// <summary>
        /// Moves every entry in selectedlabels and selectedpic to one shared X, keeping each Y.
        /// Labels and grids share the first list, and pictures have the second. Each moved element
        /// is framed again on pageGraphics.
        /// </summary>
        private void AlignLeft_Click(object sender, EventArgs e)
        {
            int i = 0;
            // Walks selectedlabels in order. When selectedfirst is null, selectedlabels[0] is also
            // the reference, so at j = 0 it is moved to its own X and stays put.
            for (int j = 0; j < selectedlabels.Count; j++)
            {
                // This try picks the type. `as Label` gives null for a DataGridView, and the first
                // Location read then throws NullReferenceException before anything is drawn or
                // moved, which sends control to the catch below.
                try
                {
                    // With no selectedfirst, the first entry of the list sets the X. If
                    // selectedlabels[0] is a DataGridView while this entry is a Label, the white
                    // erase succeeds but the Location assignment throws, and the catch retries
                    // with other casts.
                    if (selectedfirst == null)
                    {
                        // Erase the old frame by drawing in white one pixel outside the control. A
                        // label at (40, 100) sized 80 by 20 gives a rectangle at (39, 99) sized 81
                        // by 21, which runs from x 39 to 120 and from y 99 to 120.
                        pageGraphics.DrawRectangle(System.Drawing.Pens.White, (selectedlabels[j] as Label).Location.X - 1, (selectedlabels[j] as Label).Location.Y - 1, (selectedlabels[j] as Label).Width + 1, (selectedlabels[j] as Label).Height + 1);
                        (selectedlabels[j] as Label).Location = new System.Drawing.Point((selectedlabels[0] as Label).Location.X, (selectedlabels[j] as Label).Location.Y);
                        i = i + (selectedlabels[j] as Label).Height + 6;
                        // Draw the black frame at the new location with the same offsets. With a
                        // reference X of 10, the label above is framed starting at (9, 99).
                        pageGraphics.DrawRectangle(System.Drawing.Pens.Black, (selectedlabels[j] as Label).Location.X - 1, (selectedlabels[j] as Label).Location.Y - 1, (selectedlabels[j] as Label).Width + 1, (selectedlabels[j] as Label).Height + 1);

                    }
                    else
                    {
                        // At most one of the three type tests can match, since Label, PictureBox
                        // and DataGridView do not derive from one another. A selectedfirst of any
                        // other type leaves this entry where it is.
                        if (selectedfirst is Label)
                        {
                            pageGraphics.DrawRectangle(System.Drawing.Pens.White, (selectedlabels[j] as Label).Location.X - 1, (selectedlabels[j] as Label).Location.Y - 1, (selectedlabels[j] as Label).Width + 1, (selectedlabels[j] as Label).Height + 1);
                            (selectedlabels[j] as Label).Location = new System.Drawing.Point((selectedfirst as Label).Location.X, (selectedlabels[j] as Label).Location.Y);
                            i = i + (selectedlabels[j] as Label).Height + 6;
                            pageGraphics.DrawRectangle(System.Drawing.Pens.Black, (selectedlabels[j] as Label).Location.X - 1, (selectedlabels[j] as Label).Location.Y - 1, (selectedlabels[j] as Label).Width + 1, (selectedlabels[j] as Label).Height + 1);
                        }
                        if (selectedfirst is PictureBox)
                        {
                            pageGraphics.DrawRectangle(System.Drawing.Pens.White, (selectedlabels[j] as Label).Location.X - 1, (selectedlabels[j] as Label).Location.Y - 1, (selectedlabels[j] as Label).Width + 1, (selectedlabels[j] as Label).Height + 1);
                            (selectedlabels[j] as Label).Location = new System.Drawing.Point((selectedfirst as PictureBox).Location.X, (selectedlabels[j] as Label).Location.Y);
                            i = i + (selectedlabels[j] as Label).Height + 6;
                            pageGraphics.DrawRectangle(System.Drawing.Pens.Black, (selectedlabels[j] as Label).Location.X - 1, (selectedlabels[j] as Label).Location.Y - 1, (selectedlabels[j] as Label).Width + 1, (selectedlabels[j] as Label).Height + 1);
                        }
                        if (selectedfirst is DataGridView)
                        {
                            pageGraphics.DrawRectangle(System.Drawing.Pens.White, (selectedlabels[j] as Label).Location.X - 1, (selectedlabels[j] as Label).Location.Y - 1, (selectedlabels[j] as Label).Width + 1, (selectedlabels[j] as Label).Height + 1);
                            (selectedlabels[j] as Label).Location = new System.Drawing.Point((selectedfirst as DataGridView).Location.X, (selectedlabels[j] as Label).Location.Y);
                            i = i + (selectedlabels[j] as Label).Height + 6;
                            pageGraphics.DrawRectangle(System.Drawing.Pens.Black, (selectedlabels[j] as Label).Location.X - 1, (selectedlabels[j] as Label).Location.Y - 1, (selectedlabels[j] as Label).Width + 1, (selectedlabels[j] as Label).Height + 1);

                        }

                    }
                }
                catch
                {
                    // Reached when the entry is not a Label, or when it is a Label but
                    // selectedlabels[0] is not. Three nested attempts cover the remaining pairs of
                    // entry type and reference type.
                    if (selectedfirst == null)
                    {
                        // First attempt: the entry and selectedlabels[0] are both DataGridView. If
                        // the entry is a grid but the reference is a Label, the white frame is
                        // drawn and then the Location assignment throws, so the next attempts run.
                        try
                        {
                            pageGraphics.DrawRectangle(System.Drawing.Pens.White, (selectedlabels[j] as DataGridView).Location.X - 1, (selectedlabels[j] as DataGridView).Location.Y - 1, (selectedlabels[j] as DataGridView).Width + 1, (selectedlabels[j] as DataGridView).Height + 1);
                            (selectedlabels[j] as DataGridView).Location = new System.Drawing.Point((selectedlabels[0] as DataGridView).Location.X, (selectedlabels[j] as DataGridView).Location.Y);
                            i = i + (selectedlabels[j] as DataGridView).Height + 6;
                            pageGraphics.DrawRectangle(System.Drawing.Pens.Black, (selectedlabels[j] as DataGridView).Location.X - 1, (selectedlabels[j] as DataGridView).Location.Y - 1, (selectedlabels[j] as DataGridView).Width + 1, (selectedlabels[j] as DataGridView).Height + 1);

                        }
                        catch
                        {
                            // Second attempt: the entry is a Label and the reference is a
                            // DataGridView. A grid entry throws at once on the first cast, before
                            // any drawing.
                            try
                            {
                                pageGraphics.DrawRectangle(System.Drawing.Pens.White, (selectedlabels[j] as Label).Location.X - 1, (selectedlabels[j] as Label).Location.Y - 1, (selectedlabels[j] as Label).Width + 1, (selectedlabels[j] as Label).Height + 1);
                                (selectedlabels[j] as Label).Location = new System.Drawing.Point((selectedlabels[0] as DataGridView).Location.X, (selectedlabels[j] as Label).Location.Y);
                                i = i + (selectedlabels[j] as Label).Height + 6;
                                pageGraphics.DrawRectangle(System.Drawing.Pens.Black, (selectedlabels[j] as Label).Location.X - 1, (selectedlabels[j] as Label).Location.Y - 1, (selectedlabels[j] as Label).Width + 1, (selectedlabels[j] as Label).Height + 1);

                            }
                            catch
                            {
                                // Last attempt: a grid entry is aligned to a Label reference.
                                // Every entry of selectedlabels, including selectedlabels[0], must
                                // be a Label or a DataGridView; otherwise this block throws as
                                // well, and the exception leaves the handler.
                                pageGraphics.DrawRectangle(System.Drawing.Pens.White, (selectedlabels[j] as DataGridView).Location.X - 1, (selectedlabels[j] as DataGridView).Location.Y - 1, (selectedlabels[j] as DataGridView).Width + 1, (selectedlabels[j] as DataGridView).Height + 1);
                                (selectedlabels[j] as DataGridView).Location = new System.Drawing.Point((selectedlabels[0] as Label).Location.X, (selectedlabels[j] as DataGridView).Location.Y);
                                i = i + (selectedlabels[j] as DataGridView).Height + 6;
                                pageGraphics.DrawRectangle(System.Drawing.Pens.Black, (selectedlabels[j] as DataGridView).Location.X - 1, (selectedlabels[j] as DataGridView).Location.Y - 1, (selectedlabels[j] as DataGridView).Width + 1, (selectedlabels[j] as DataGridView).Height + 1);

                            }
                        }
                    }
                    else
                    {
                        // With selectedfirst set and a grid entry, the same three type tests as
                        // above run against selectedfirst. Their order does not change the result,
                        // because at most one can match.
                        if (selectedfirst is DataGridView)
                        {
                            pageGraphics.DrawRectangle(System.Drawing.Pens.White, (selectedlabels[j] as DataGridView).Location.X - 1, (selectedlabels[j] as DataGridView).Location.Y - 1, (selectedlabels[j] as DataGridView).Width + 1, (selectedlabels[j] as DataGridView).Height + 1);
                            (selectedlabels[j] as DataGridView).Location = new System.Drawing.Point((selectedfirst as DataGridView).Location.X, (selectedlabels[j] as DataGridView).Location.Y);
                            i = i + (selectedlabels[j] as DataGridView).Height + 6;
                            pageGraphics.DrawRectangle(System.Drawing.Pens.Black, (selectedlabels[j] as DataGridView).Location.X - 1, (selectedlabels[j] as DataGridView).Location.Y - 1, (selectedlabels[j] as DataGridView).Width + 1, (selectedlabels[j] as DataGridView).Height + 1);

                        }
                        if (selectedfirst is Label)
                        {
                            pageGraphics.DrawRectangle(System.Drawing.Pens.White, (selectedlabels[j] as DataGridView).Location.X - 1, (selectedlabels[j] as DataGridView).Location.Y - 1, (selectedlabels[j] as DataGridView).Width + 1, (selectedlabels[j] as DataGridView).Height + 1);
                            (selectedlabels[j] as DataGridView).Location = new System.Drawing.Point((selectedfirst as Label).Location.X, (selectedlabels[j] as DataGridView).Location.Y);
                            i = i + (selectedlabels[j] as DataGridView).Height + 6;
                            pageGraphics.DrawRectangle(System.Drawing.Pens.Black, (selectedlabels[j] as DataGridView).Location.X - 1, (selectedlabels[j] as DataGridView).Location.Y - 1, (selectedlabels[j] as DataGridView).Width + 1, (selectedlabels[j] as DataGridView).Height + 1);
                        }
                        if (selectedfirst is PictureBox)
                        {
                            pageGraphics.DrawRectangle(System.Drawing.Pens.White, (selectedlabels[j] as DataGridView).Location.X - 1, (selectedlabels[j] as DataGridView).Location.Y - 1, (selectedlabels[j] as DataGridView).Width + 1, (selectedlabels[j] as DataGridView).Height + 1);
                            (selectedlabels[j] as DataGridView).Location = new System.Drawing.Point((selectedfirst as PictureBox).Location.X, (selectedlabels[j] as DataGridView).Location.Y);
                            i = i + (selectedlabels[j] as DataGridView).Height + 6;
                            pageGraphics.DrawRectangle(System.Drawing.Pens.Black, (selectedlabels[j] as DataGridView).Location.X - 1, (selectedlabels[j] as DataGridView).Location.Y - 1, (selectedlabels[j] as DataGridView).Width + 1, (selectedlabels[j] as DataGridView).Height + 1);


                        }
                    }
                }
            }
            // Pictures are handled without try/catch, so every entry of selectedpic must be a
            // PictureBox. This loop runs after the labels and grids are done, and each element's
            // frame is redrawn on its own.
            for (int j = 0; j < selectedpic.Count; j++)
            {
                // With no selectedfirst, pictures take the X of selectedpic[0], not the X of the
                // first label or grid. The two lists can therefore end up on different X values.
                if (selectedfirst == null)
                {
                    pageGraphics.DrawRectangle(System.Drawing.Pens.White, (selectedpic[j] as PictureBox).Location.X - 1, (selectedpic[j] as PictureBox).Location.Y - 1, (selectedpic[j] as PictureBox).Width + 1, (selectedpic[j] as PictureBox).Height + 1);
                    (selectedpic[j] as PictureBox).Location = new System.Drawing.Point((selectedpic[0] as PictureBox).Location.X, (selectedpic[j] as PictureBox).Location.Y);
                    i = i + (selectedpic[j] as PictureBox).Height + 6;
                    pageGraphics.DrawRectangle(System.Drawing.Pens.Black, (selectedpic[j] as PictureBox).Location.X - 1, (selectedpic[j] as PictureBox).Location.Y - 1, (selectedpic[j] as PictureBox).Width + 1, (selectedpic[j] as PictureBox).Height + 1);

                }
                else
                {
                    // These are the same three type tests against selectedfirst. For a PictureBox
                    // reference at X 10, a picture at X 60 moves to X 10, and the left edge of its
                    // frame goes from 59 to 9.
                    if (selectedfirst is PictureBox)
                    {
                        pageGraphics.DrawRectangle(System.Drawing.Pens.White, (selectedpic[j] as PictureBox).Location.X - 1, (selectedpic[j] as PictureBox).Location.Y - 1, (selectedpic[j] as PictureBox).Width + 1, (selectedpic[j] as PictureBox).Height + 1);
                        (selectedpic[j] as PictureBox).Location = new System.Drawing.Point((selectedfirst as PictureBox).Location.X, (selectedpic[j] as PictureBox).Location.Y);
                        i = i + (selectedpic[j] as PictureBox).Height + 6;
                        pageGraphics.DrawRectangle(System.Drawing.Pens.Black, (selectedpic[j] as PictureBox).Location.X - 1, (selectedpic[j] as PictureBox).Location.Y - 1, (selectedpic[j] as PictureBox).Width + 1, (selectedpic[j] as PictureBox).Height + 1);
                    }
                    if (selectedfirst is Label)
                    {
                        pageGraphics.DrawRectangle(System.Drawing.Pens.White, (selectedpic[j] as PictureBox).Location.X - 1, (selectedpic[j] as PictureBox).Location.Y - 1, (selectedpic[j] as PictureBox).Width + 1, (selectedpic[j] as PictureBox).Height + 1);
                        (selectedpic[j] as PictureBox).Location = new System.Drawing.Point((selectedfirst as Label).Location.X, (selectedpic[j] as PictureBox).Location.Y);
                        i = i + (selectedpic[j] as PictureBox).Height + 6;
                        pageGraphics.DrawRectangle(System.Drawing.Pens.Black, (selectedpic[j] as PictureBox).Location.X - 1, (selectedpic[j] as PictureBox).Location.Y - 1, (selectedpic[j] as PictureBox).Width + 1, (selectedpic[j] as PictureBox).Height + 1);

                    }
                    if (selectedfirst is DataGridView)
                    {
                        pageGraphics.DrawRectangle(System.Drawing.Pens.White, (selectedpic[j] as PictureBox).Location.X - 1, (selectedpic[j] as PictureBox).Location.Y - 1, (selectedpic[j] as PictureBox).Width + 1, (selectedpic[j] as PictureBox).Height + 1);
                        (selectedpic[j] as PictureBox).Location = new System.Drawing.Point((selectedfirst as DataGridView).Location.X, (selectedpic[j] as PictureBox).Location.Y);
                        i = i + (selectedpic[j] as PictureBox).Height + 6;
                        pageGraphics.DrawRectangle(System.Drawing.Pens.Black, (selectedpic[j] as PictureBox).Location.X - 1, (selectedpic[j] as PictureBox).Location.Y - 1, (selectedpic[j] as PictureBox).Width + 1, (selectedpic[j] as PictureBox).Height + 1);

                    }

                }
            }
        }
        #endregion
    }
}
