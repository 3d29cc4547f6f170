/*
 * Lines up the top edges of the selected controls, changing only each control's Y and keeping its
 * X and size. The click handler takes a reference top from selectedfirst when it is set, or
 * otherwise from the first entry of each selection list. It walks selectedlabels, whose entries
 * may be a Label or a DataGridView and are told apart by casting and catching the failure, and
 * then selectedpic, which holds PictureBoxes. Around each move it paints over the control's old
 * frame on pageGraphics in white and draws a black frame at the new place.
 */
namespace ControlLibrary
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class CouponDesign : BaseForm
    {
        /// <summary>
        /// Reads the shared fields selectedfirst, selectedlabels, selectedpic and pageGraphics, and
        /// writes only the Location of listed controls. When a list is empty its loop body never
        /// runs, so its index 0 is never read.
        /// </summary>
        private void AlignTops_Click(object sender, EventArgs e)
        {
            // The selectedlabels pass runs before the selectedpic pass, but neither pass reads
            // positions changed by the other, so with a picked reference the order does not change
            // the result.
            for (int i = 0; i < this.selectedlabels.Count; i++)
            {
                // Each entry in selectedlabels is tried first as a Label; an InvalidCastException
                // sends it to the handler below, which repeats the same steps with a DataGridView
                // cast. The list can therefore hold either type.
                try
                {
                    // Tops are taken from selectedlabels[0] when nothing was picked, so that entry
                    // stays where it is and the rest follow it; for example, tops of 40, 25 and 60
                    // all become 40.
                    if (this.selectedfirst == null)
                    {
                        // The frame lies one pixel outside the control on every side: a control at
                        // (10, 20) of size 50 by 15 gives a rectangle at (9, 19) of size 51 by 16,
                        // with edges at x 9 and 60 and y 19 and 35. The white pass uses the
                        // position before the move.
                        this.pageGraphics.DrawRectangle(Pens.White, (float) (((Label) this.selectedlabels[i]).Location.X - 1), (float) (((Label) this.selectedlabels[i]).Location.Y - 1), (float) (((Label) this.selectedlabels[i]).Width + 1), (float) (((Label) this.selectedlabels[i]).Height + 1));
                        ((Label) this.selectedlabels[i]).Location = new Point(((Label) this.selectedlabels[i]).Location.X, ((Label) this.selectedlabels[0]).Location.Y);
                        // Drawn after Location changes, so this black frame surrounds the new
                        // position; entry 0, whose top already matches, gets its frame painted
                        // white and black in place.
                        this.pageGraphics.DrawRectangle(Pens.Black, (float) (((Label) this.selectedlabels[i]).Location.X - 1), (float) (((Label) this.selectedlabels[i]).Location.Y - 1), (float) (((Label) this.selectedlabels[i]).Width + 1), (float) (((Label) this.selectedlabels[i]).Height + 1));
                    }
                    else
                    {
                        // The reference's type decides which cast reads its top. The three checks
                        // are separate ifs, but Label, DataGridView and PictureBox are unrelated
                        // classes, so at most one runs; a reference of any other type leaves the
                        // element where it is.
                        if (this.selectedfirst is Label)
                        {
                            this.pageGraphics.DrawRectangle(Pens.White, (float) (((Label) this.selectedlabels[i]).Location.X - 1), (float) (((Label) this.selectedlabels[i]).Location.Y - 1), (float) (((Label) this.selectedlabels[i]).Width + 1), (float) (((Label) this.selectedlabels[i]).Height + 1));
                            ((Label) this.selectedlabels[i]).Location = new Point(((Label) this.selectedlabels[i]).Location.X, ((Label) this.selectedfirst).Location.Y);
                            this.pageGraphics.DrawRectangle(Pens.Black, (float) (((Label) this.selectedlabels[i]).Location.X - 1), (float) (((Label) this.selectedlabels[i]).Location.Y - 1), (float) (((Label) this.selectedlabels[i]).Width + 1), (float) (((Label) this.selectedlabels[i]).Height + 1));
                        }
                        if (this.selectedfirst is DataGridView)
                        {
                            // Only the reference is cast to DataGridView here; the element is
                            // still treated as a Label.
                            this.pageGraphics.DrawRectangle(Pens.White, (float) (((Label) this.selectedlabels[i]).Location.X - 1), (float) (((Label) this.selectedlabels[i]).Location.Y - 1), (float) (((Label) this.selectedlabels[i]).Width + 1), (float) (((Label) this.selectedlabels[i]).Height + 1));
                            ((Label) this.selectedlabels[i]).Location = new Point(((Label) this.selectedlabels[i]).Location.X, ((DataGridView) this.selectedfirst).Location.Y);
                            this.pageGraphics.DrawRectangle(Pens.Black, (float) (((Label) this.selectedlabels[i]).Location.X - 1), (float) (((Label) this.selectedlabels[i]).Location.Y - 1), (float) (((Label) this.selectedlabels[i]).Width + 1), (float) (((Label) this.selectedlabels[i]).Height + 1));
                        }
                        if (this.selectedfirst is PictureBox)
                        {
                            // A picked PictureBox can serve as the reference for Label entries
                            // too, so labels and pictures end on the same line.
                            this.pageGraphics.DrawRectangle(Pens.White, (float) (((Label) this.selectedlabels[i]).Location.X - 1), (float) (((Label) this.selectedlabels[i]).Location.Y - 1), (float) (((Label) this.selectedlabels[i]).Width + 1), (float) (((Label) this.selectedlabels[i]).Height + 1));
                            ((Label) this.selectedlabels[i]).Location = new Point(((Label) this.selectedlabels[i]).Location.X, ((PictureBox) this.selectedfirst).Location.Y);
                            this.pageGraphics.DrawRectangle(Pens.Black, (float) (((Label) this.selectedlabels[i]).Location.X - 1), (float) (((Label) this.selectedlabels[i]).Location.Y - 1), (float) (((Label) this.selectedlabels[i]).Width + 1), (float) (((Label) this.selectedlabels[i]).Height + 1));
                        }
                    }
                }
                catch
                {
                    // Reached when the element is not a Label, or when the reference cast fails.
                    // The reference selectedlabels[0] may be either type, so the combinations are
                    // tried in turn.
                    if (this.selectedfirst == null)
                    {
                        // First guess for an entry that failed as a Label: both the element and
                        // selectedlabels[0] are DataGridViews.
                        try
                        {
                            this.pageGraphics.DrawRectangle(Pens.White, (float) (((DataGridView) this.selectedlabels[i]).Location.X - 1), (float) (((DataGridView) this.selectedlabels[i]).Location.Y - 1), (float) (((DataGridView) this.selectedlabels[i]).Width + 1), (float) (((DataGridView) this.selectedlabels[i]).Height + 1));
                            ((DataGridView) this.selectedlabels[i]).Location = new Point(((DataGridView) this.selectedlabels[i]).Location.X, ((DataGridView) this.selectedlabels[0]).Location.Y);
                            this.pageGraphics.DrawRectangle(Pens.Black, (float) (((DataGridView) this.selectedlabels[i]).Location.X - 1), (float) (((DataGridView) this.selectedlabels[i]).Location.Y - 1), (float) (((DataGridView) this.selectedlabels[i]).Width + 1), (float) (((DataGridView) this.selectedlabels[i]).Height + 1));
                            // Skips the selectedfirst checks below, which are all false here
                            // anyway because selectedfirst is null.
                            continue;
                        }
                        catch
                        {
                            // Covers a Label element whose reference selectedlabels[0] is a
                            // DataGridView, the case that made the Label-to-Label attempt fail on
                            // the reference cast.
                            try
                            {
                                this.pageGraphics.DrawRectangle(Pens.White, (float) (((Label) this.selectedlabels[i]).Location.X - 1), (float) (((Label) this.selectedlabels[i]).Location.Y - 1), (float) (((Label) this.selectedlabels[i]).Width + 1), (float) (((Label) this.selectedlabels[i]).Height + 1));
                                ((Label) this.selectedlabels[i]).Location = new Point(((Label) this.selectedlabels[i]).Location.X, ((DataGridView) this.selectedlabels[0]).Location.Y);
                                this.pageGraphics.DrawRectangle(Pens.Black, (float) (((Label) this.selectedlabels[i]).Location.X - 1), (float) (((Label) this.selectedlabels[i]).Location.Y - 1), (float) (((Label) this.selectedlabels[i]).Width + 1), (float) (((Label) this.selectedlabels[i]).Height + 1));
                            }
                            catch
                            {
                                // Last combination: a DataGridView element lined up with a Label
                                // at selectedlabels[0]. No further handler wraps this attempt.
                                this.pageGraphics.DrawRectangle(Pens.White, (float) (((DataGridView) this.selectedlabels[i]).Location.X - 1), (float) (((DataGridView) this.selectedlabels[i]).Location.Y - 1), (float) (((DataGridView) this.selectedlabels[i]).Width + 1), (float) (((DataGridView) this.selectedlabels[i]).Height + 1));
                                ((DataGridView) this.selectedlabels[i]).Location = new Point(((DataGridView) this.selectedlabels[i]).Location.X, ((Label) this.selectedlabels[0]).Location.Y);
                                this.pageGraphics.DrawRectangle(Pens.Black, (float) (((DataGridView) this.selectedlabels[i]).Location.X - 1), (float) (((DataGridView) this.selectedlabels[i]).Location.Y - 1), (float) (((DataGridView) this.selectedlabels[i]).Width + 1), (float) (((DataGridView) this.selectedlabels[i]).Height + 1));
                            }
                            // Ends the entry here so control does not fall into the selectedfirst
                            // checks that follow.
                            continue;
                        }
                    }
                    // With a picked reference, reaching this handler means the element did not
                    // cast to Label, so it is treated as a DataGridView and moved to the
                    // reference's top.
                    if (this.selectedfirst is Label)
                    {
                        this.pageGraphics.DrawRectangle(Pens.White, (float) (((DataGridView) this.selectedlabels[i]).Location.X - 1), (float) (((DataGridView) this.selectedlabels[i]).Location.Y - 1), (float) (((DataGridView) this.selectedlabels[i]).Width + 1), (float) (((DataGridView) this.selectedlabels[i]).Height + 1));
                        ((DataGridView) this.selectedlabels[i]).Location = new Point(((DataGridView) this.selectedlabels[i]).Location.X, ((Label) this.selectedfirst).Location.Y);
                        this.pageGraphics.DrawRectangle(Pens.Black, (float) (((DataGridView) this.selectedlabels[i]).Location.X - 1), (float) (((DataGridView) this.selectedlabels[i]).Location.Y - 1), (float) (((DataGridView) this.selectedlabels[i]).Width + 1), (float) (((DataGridView) this.selectedlabels[i]).Height + 1));
                    }
                    // Same move with a DataGridView reference; the element cast mirrors the block
                    // above.
                    if (this.selectedfirst is DataGridView)
                    {
                        this.pageGraphics.DrawRectangle(Pens.White, (float) (((DataGridView) this.selectedlabels[i]).Location.X - 1), (float) (((DataGridView) this.selectedlabels[i]).Location.Y - 1), (float) (((DataGridView) this.selectedlabels[i]).Width + 1), (float) (((DataGridView) this.selectedlabels[i]).Height + 1));
                        ((DataGridView) this.selectedlabels[i]).Location = new Point(((DataGridView) this.selectedlabels[i]).Location.X, ((DataGridView) this.selectedfirst).Location.Y);
                        this.pageGraphics.DrawRectangle(Pens.Black, (float) (((DataGridView) this.selectedlabels[i]).Location.X - 1), (float) (((DataGridView) this.selectedlabels[i]).Location.Y - 1), (float) (((DataGridView) this.selectedlabels[i]).Width + 1), (float) (((DataGridView) this.selectedlabels[i]).Height + 1));
                    }
                    // A PictureBox reference lets DataGridView entries share a top with picture
                    // entries as well.
                    if (this.selectedfirst is PictureBox)
                    {
                        this.pageGraphics.DrawRectangle(Pens.White, (float) (((DataGridView) this.selectedlabels[i]).Location.X - 1), (float) (((DataGridView) this.selectedlabels[i]).Location.Y - 1), (float) (((DataGridView) this.selectedlabels[i]).Width + 1), (float) (((DataGridView) this.selectedlabels[i]).Height + 1));
                        ((DataGridView) this.selectedlabels[i]).Location = new Point(((DataGridView) this.selectedlabels[i]).Location.X, ((PictureBox) this.selectedfirst).Location.Y);
                        this.pageGraphics.DrawRectangle(Pens.Black, (float) (((DataGridView) this.selectedlabels[i]).Location.X - 1), (float) (((DataGridView) this.selectedlabels[i]).Location.Y - 1), (float) (((DataGridView) this.selectedlabels[i]).Width + 1), (float) (((DataGridView) this.selectedlabels[i]).Height + 1));
                    }
                }
            }
            // Every entry of selectedpic is cast straight to PictureBox, with no try around it.
            for (int j = 0; j < this.selectedpic.Count; j++)
            {
                // With nothing picked, the reference is selectedpic[0], not selectedlabels[0], so
                // labels and pictures each line up with the first entry of their own list: label
                // tops 40 and 25 with picture tops 70 and 90 end as 40, 40, 70 and 70.
                if (this.selectedfirst == null)
                {
                    this.pageGraphics.DrawRectangle(Pens.White, (float) (((PictureBox) this.selectedpic[j]).Location.X - 1), (float) (((PictureBox) this.selectedpic[j]).Location.Y - 1), (float) (((PictureBox) this.selectedpic[j]).Width + 1), (float) (((PictureBox) this.selectedpic[j]).Height + 1));
                    ((PictureBox) this.selectedpic[j]).Location = new Point(((PictureBox) this.selectedpic[j]).Location.X, ((PictureBox) this.selectedpic[0]).Location.Y);
                    this.pageGraphics.DrawRectangle(Pens.Black, (float) (((PictureBox) this.selectedpic[j]).Location.X - 1), (float) (((PictureBox) this.selectedpic[j]).Location.Y - 1), (float) (((PictureBox) this.selectedpic[j]).Width + 1), (float) (((PictureBox) this.selectedpic[j]).Height + 1));
                    // Skips the type checks below, which cannot match while selectedfirst is null.
                    continue;
                }
                // With a picked reference, pictures read the same top as the selectedlabels pass
                // did, so every selected control ends on one line.
                if (this.selectedfirst is Label)
                {
                    this.pageGraphics.DrawRectangle(Pens.White, (float) (((PictureBox) this.selectedpic[j]).Location.X - 1), (float) (((PictureBox) this.selectedpic[j]).Location.Y - 1), (float) (((PictureBox) this.selectedpic[j]).Width + 1), (float) (((PictureBox) this.selectedpic[j]).Height + 1));
                    ((PictureBox) this.selectedpic[j]).Location = new Point(((PictureBox) this.selectedpic[j]).Location.X, ((Label) this.selectedfirst).Location.Y);
                    this.pageGraphics.DrawRectangle(Pens.Black, (float) (((PictureBox) this.selectedpic[j]).Location.X - 1), (float) (((PictureBox) this.selectedpic[j]).Location.Y - 1), (float) (((PictureBox) this.selectedpic[j]).Width + 1), (float) (((PictureBox) this.selectedpic[j]).Height + 1));
                }
                // The reference may itself be one of the pictures; it then gets its own top back
                // and only its frame is repainted.
                if (this.selectedfirst is PictureBox)
                {
                    this.pageGraphics.DrawRectangle(Pens.White, (float) (((PictureBox) this.selectedpic[j]).Location.X - 1), (float) (((PictureBox) this.selectedpic[j]).Location.Y - 1), (float) (((PictureBox) this.selectedpic[j]).Width + 1), (float) (((PictureBox) this.selectedpic[j]).Height + 1));
                    ((PictureBox) this.selectedpic[j]).Location = new Point(((PictureBox) this.selectedpic[j]).Location.X, ((PictureBox) this.selectedfirst).Location.Y);
                    this.pageGraphics.DrawRectangle(Pens.Black, (float) (((PictureBox) this.selectedpic[j]).Location.X - 1), (float) (((PictureBox) this.selectedpic[j]).Location.Y - 1), (float) (((PictureBox) this.selectedpic[j]).Width + 1), (float) (((PictureBox) this.selectedpic[j]).Height + 1));
                }
                // Here the checks run in the order Label, PictureBox, DataGridView, but since they
                // are exclusive the order makes no difference to the outcome.
                if (this.selectedfirst is DataGridView)
                {
                    // The white frame uses the picture's position before it moves, just as in the
                    // other branches.
                    this.pageGraphics.DrawRectangle(Pens.White, (float) (((PictureBox) this.selectedpic[j]).Location.X - 1), (float) (((PictureBox) this.selectedpic[j]).Location.Y - 1), (float) (((PictureBox) this.selectedpic[j]).Width + 1), (float) (((PictureBox) this.selectedpic[j]).Height + 1));
                    ((PictureBox) this.selectedpic[j]).Location = new Point(((PictureBox) this.selectedpic[j]).Location.X, ((DataGridView) this.selectedfirst).Location.Y);
                    this.pageGraphics.DrawRectangle(Pens.Black, (float) (((PictureBox) this.selectedpic[j]).Location.X - 1), (float) (((PictureBox) this.selectedpic[j]).Location.Y - 1), (float) (((PictureBox) this.selectedpic[j]).Width + 1), (float) (((PictureBox) this.selectedpic[j]).Height + 1));
                }
            }
        }
    }
}
