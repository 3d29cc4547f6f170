/*
 * Widens or narrows the vertical gaps between the controls selected on the coupon design surface.
 * Both handlers first move the anchor control, selectedfirst, to the head of selectedlabels or
 * selectedpic. They then shift every other label, grid and picture down or up by an offset that
 * starts at 10 and grows by 10 for each moved control. Each move erases the control's outline on
 * pageGraphics in white and redraws it in black at the new position, so the selection mark follows
 * the control. The two lists and the anchor are form state kept elsewhere in the class, and these
 * handlers only reorder them and move the controls.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        /// <summary>
        /// Shifts each non-anchor control down. With anchor A followed by labels B and C listed top
        /// to bottom, B drops by 10 and C by 20, so each gap below the anchor grows by 10.
        /// </summary>
        private void Increaseverticalspacing_Click(object sender, EventArgs e)
        {
            if (selectedfirst != null)
            {
                if (selectedfirst is System.Windows.Forms.Label || selectedfirst is System.Windows.Forms.DataGridView)
                {
                    // Remove followed by Insert at 0 puts the anchor at the index that the loop
                    // below skips, so it keeps its place while the others move relative to it.
                    selectedlabels.Remove(selectedfirst);
                    selectedlabels.Insert(0, selectedfirst);
                }
                else if (selectedfirst is PictureBox)
                {
                    selectedpic.Remove(selectedfirst);
                    selectedpic.Insert(0, selectedfirst);
                }
            }
            // The step is reset to 10 on every click, so repeated clicks change each gap by the
            // same amount instead of speeding up.
            int spacing = 10;
            for (int i = 0; i < selectedlabels.Count; i++)
            {

                try
                {
                    // This is a reference comparison with element 0, so the head of the list stays
                    // put even when the anchor is a picture or null; the first label or grid then
                    // also stays fixed.
                    if (selectedlabels[i] != selectedlabels[0])
                    {
                        // The Label cast is evaluated as an argument before DrawRectangle runs. A
                        // DataGridView therefore throws here before anything is drawn or moved,
                        // and the catch redoes the whole step with a DataGridView cast.
                        pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1,
          ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                        ((System.Windows.Forms.Label)selectedlabels[i]).Location = new System.Drawing.Point(((System.Windows.Forms.Label)selectedlabels[i]).Location.X, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y + spacing);
                        // The rectangle starts one pixel left of and above the control and is
                        // drawn one pixel wider and taller than it, so the outline sits just
                        // outside the control's edges.
                        pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1,
         ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                        // Growing the step moves each later control further than the one before
                        // it, instead of moving the group as a block.
                        spacing = spacing + 10;
                    }
                }
                catch
                {
                    if (selectedlabels[i] != selectedlabels[0])
                    {
                        // This branch is reached only after the Label cast has failed, so the old
                        // outline is still on the page and is erased here before the grid moves.
                        pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1,
                        ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                        ((DataGridView)selectedlabels[i]).Location = new System.Drawing.Point(((DataGridView)selectedlabels[i]).Location.X, ((DataGridView)selectedlabels[i]).Location.Y + spacing);
                        pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1,
                        ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                        spacing = spacing + 10;
                    }
                }
            }
            // The spacing keeps the value left by the label loop, so pictures carry on the same
            // growing step after the last label or grid. For example, after two moved labels the
            // first picture moves by 30. A first-selected picture is the anchor and stays put.
            for (int i = 0; i < selectedpic.Count; i++)
            {
                // The anchor check compares with selectedfirst and not with index 0. When the
                // anchor is a label, every picture moves, including selectedpic[0].
                if (selectedpic[i] == selectedfirst)
                    continue;
                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                ((PictureBox)selectedpic[i]).Location = new System.Drawing.Point(((PictureBox)selectedpic[i]).Location.X, ((PictureBox)selectedpic[i]).Location.Y + spacing);
                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                spacing = spacing + 10;
            }
        }

        /// <summary>
        /// This mirrors the increase handler but subtracts the offsets. With anchor A, then B and
        /// C, B rises by 10 and C by 20, which narrows each gap below the anchor by 10.
        /// </summary>
        private void decreaseverticalspacing_Click(object sender, EventArgs e)
        {
            if (selectedfirst != null)
            {
                if (selectedfirst is System.Windows.Forms.Label || selectedfirst is System.Windows.Forms.DataGridView)
                {
                    selectedlabels.Remove(selectedfirst);
                    selectedlabels.Insert(0, selectedfirst);
                }
                else if (selectedfirst is PictureBox)
                {
                    selectedpic.Remove(selectedfirst);
                    selectedpic.Insert(0, selectedfirst);
                }
            }

            // As in the increase handler, the step restarts at 10 for each click.
            int spacing = 10;
            for (int i = 0; i < selectedlabels.Count; i++)
            {
                try
                {
                    // The head of the list, which is the anchor when it is a label or grid, is
                    // left in place as the reference for the upward moves.
                    if (selectedlabels[i] != selectedlabels[0])
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1,
           ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                        ((System.Windows.Forms.Label)selectedlabels[i]).Location = new System.Drawing.Point(((System.Windows.Forms.Label)selectedlabels[i]).Location.X, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - spacing);
                        pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1,
          ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                        spacing = spacing + 10;
                    }
                }
                catch
                {
                    if (selectedlabels[i] != selectedlabels[0])
                    {
                        // This is the same fallback as in the increase handler: a grid fails the
                        // Label cast before any drawing and is moved here instead.
                        pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1,
                        ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                        ((DataGridView)selectedlabels[i]).Location = new System.Drawing.Point(((DataGridView)selectedlabels[i]).Location.X, ((DataGridView)selectedlabels[i]).Location.Y - spacing);
                        pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1,
                        ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                        spacing = spacing + 10;
                    }
                }
            }
            // Pictures here also continue the step left by the label loop and move upward; a
            // first-selected picture stays put.
            for (int i = 0; i < selectedpic.Count; i++)
            {
                // Pictures are compared with the anchor itself, so when the anchor is a label or
                // grid, all pictures rise.
                if (selectedpic[i] == selectedfirst)
                    continue;
                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                ((PictureBox)selectedpic[i]).Location = new System.Drawing.Point(((PictureBox)selectedpic[i]).Location.X, ((PictureBox)selectedpic[i]).Location.Y - spacing);
                pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                // Because the step carries over from the labels, a picture listed after n moved
                // controls rises by 10 times (n + 1).
                spacing = spacing + 10;
            }
        }
    }
}
