/*
 * Manages the designer's column list, the millimetre rulers, page scrolling and keyboard moves of
 * selected items. Each ListView item holds its CouponDataRow in Tag, and the item at index i
 * stands for CouponD.Children[i]. So every add, delete, edit and move changes both collections at
 * the same index to keep them lined up. The rulers space their ticks with g_PixleInmilimitr.
 * ProcessCmdKey takes Delete and the arrow keys before the focused control sees them.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Text;
using BarcodeLib;
using System.Drawing.Imaging;


namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {

        private void cbLabelLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            WhenChangeBarcodeProp();
        }

       
        private void panel9_Paint(object sender, PaintEventArgs e)
        {

        }

        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // Each scroll step moves the page 25 pixels, on top of a fixed 25-pixel top margin:
            // value 0 puts Top at 25 and value 3 puts it at -50.
            pagePanel.Top = (0 - e.NewValue) * 25 + 25;
        }

        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // There is no margin horizontally, so value 0 gives Left 0 and value 2 gives -50.
            pagePanel.Left = (0 - e.NewValue) * 25;
        }

        private void DeleteColButton_Click(object sender, EventArgs e)
        {
            if (ColDetailListView.SelectedItems.Count <= 0)
                return;
            // Stores the index in the shared indx field and not in a local variable. The same
            // index is then removed from both lists, which is right only while their orders match.
            indx = ColDetailListView.SelectedItems[0].Index;
            ColDetailListView.Items.RemoveAt(indx);
            CouponD.Children.RemoveAt(indx);
        }

        private void PropColButton_Click(object sender, EventArgs e)
        {
            if (ColDetailListView.SelectedItems.Count <= 0)
                return;
            // The dialog edits the row taken from the selected item's Tag. Cancelling leaves both
            // the item and CouponD.Children unchanged.
            Col_properties p = new Col_properties((DataAccess.CouponDataRow)ColDetailListView.SelectedItems[0].Tag);

            if (p.ShowDialog() == DialogResult.OK)
            {

                ColDetailListView.SelectedItems[0].Tag = p.m_DataRow;
                ColDetailListView.SelectedItems[0].Text = p.m_DataRow.StrValue;

                // The returned row replaces the Tag, the shown text and the Children entry at the
                // same index, so the three stay in step.
                int ind = ColDetailListView.SelectedItems[0].Index;
                CouponD.Children[ind] = p.m_DataRow;
            }
        }

        private void FillColumnListFromSelectedObject()
        {

            // Rebuilds the list in Children order, so item index i matches Children[i]; the move,
            // delete and edit handlers depend on this.
            ColDetailListView.Items.Clear();
            foreach (DataAccess.CouponDataRow obj in CouponD.Children)
            {
                ColDetailListView.Items.Add(obj.StrValue).Tag = obj;
            }

        }

        private void AddNewColButton_Click(object sender, EventArgs e)
        {

            // A new column starts with all four borders set to 1, border width 1 and W 50. It is
            // added to both lists only when the dialog returns OK.
            Col_properties c = new Col_properties(new DataAccess.CouponDataRow() { BorderTop = 1, BorderBottom = 1, BorderRight = 1, BorderLeft = 1, BorderWidth = 1, W = 50 });

            if (c.ShowDialog() == DialogResult.OK)
            {
                  ColDetailListView.Items.Add(c.m_DataRow.StrValue).Tag = c.m_DataRow;
                  CouponD.Children.Add(c.m_DataRow);
            }
        }

        private void UpColButton_Click(object sender, EventArgs e)
        {
            if (ColDetailListView.SelectedItems.Count <= 0)
                return;
            DataAccess.CouponDataRow l = (DataAccess.CouponDataRow)ColDetailListView.SelectedItems[0].Tag ;
            int i = ColDetailListView.SelectedItems[0].Index;
            // The first row cannot move up, so nothing happens at index 0. Otherwise the row is
            // removed and reinserted one place earlier in both lists; for example, the row at
            // index 2 moves to index 1.
            if (i > 0)
            {
                ColDetailListView.Items.RemoveAt(i);
                ListViewItem it = ColDetailListView.Items.Insert(i - 1, l.StrValue);
                it.Selected = true;
                // The moved item is reselected and the ListView refocused, so repeated clicks keep
                // moving the same row.
                ColDetailListView.Select();
                it.Tag = l;
                CouponD.Children.RemoveAt(i);
                CouponD.Children.Insert(i - 1, l);
            }
        }

        private void DownColButton_Click(object sender, EventArgs e)
        {

            if (ColDetailListView.SelectedItems.Count <= 0)
                return;
            DataAccess.CouponDataRow l = (DataAccess.CouponDataRow)ColDetailListView.SelectedItems[0].Tag;
            int i = ColDetailListView.SelectedItems[0].Index;
            // The last row cannot move down; the check uses the ListView count, which equals the
            // Children count while the lists are in step.
            if ((i + 1) < ColDetailListView.Items.Count)
            {
                ColDetailListView.Items.RemoveAt(i);
                ListViewItem it = ColDetailListView.Items.Insert(i + 1, l.StrValue);
                it.Selected = true;
                ColDetailListView.Select();
                it.Tag = l;
                CouponD.Children.RemoveAt(i);
                CouponD.Children.Insert(i + 1, l);
            }
        }
                
        private void ColDetailListView_DoubleClick(object sender, EventArgs e)
        {
            // A double-click opens the same property dialog as the Properties button.
            PropColButton_Click(sender, e);
        }

        private void topRuler_Paint(object sender, PaintEventArgs e)
        {
            // x is the pixel position, starting 4 pixels from the left edge, and y counts
            // millimetres.
            int x = 4;
            int y = 0;

            while (x < topRuler.Width)
            {
                // Every tenth millimetre gets a centimetre number (y / 10) and a long tick from
                // pixel 10 down; the other millimetres get a 3-pixel tick at the bottom edge.
                if ((y) % 10 > 0)
                {
                    e.Graphics.DrawLine(Pens.Black, x, topRuler.Height - 3, x, topRuler.Height);
                }
                else
                {
                    using (Font f = new Font("Tahoma", (float)6))
                        e.Graphics.DrawString((y / 10).ToString(), f, Brushes.Blue, new Point(x, 2));
                    e.Graphics.DrawLine(Pens.Black, x, 10, x, topRuler.Height);
                }
                y = y + 1;
                // x is worked out again from y each time instead of being added to step by step,
                // so rounding does not build up. At 4 pixels per millimetre, millimetre 10 falls
                // at x = 44 and is labelled 1.
                x = (int)((y) * g_PixleInmilimitr + 4);
            }
        }

        private void leftRuler_Paint(object sender, PaintEventArgs e)
        {
            // The vertical ruler starts 21 pixels from the top. Its short ticks are 5 pixels long
            // at the right edge, and its labels are drawn at x = 1.
            int x = 21;
            int y = 0;
            while (x < leftRuler.Height)
            {
                if ((y) % 10 > 0)
                    e.Graphics.DrawLine(Pens.Black,leftRuler.Width -5,  x, leftRuler.Width, x);
                else
                {
                    using (Font f = new Font("Tahoma", (float)6))
                        e.Graphics.DrawString((y / 10).ToString(), f, Brushes.Blue, new Point(1, x));
                    e.Graphics.DrawLine(Pens.Black, 5, x, leftRuler.Width, x);                   
                }
                y = y + 1;
                x = (int)((y) * g_PixleInmilimitr + 21);

            }
        }

        private void CouponDesign_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void CouponDesign_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void CouponDesign_KeyDown(object sender, KeyEventArgs e)
        {
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // r records whether the key was handled here.
            bool r = false;
            if (keyData == Keys.Delete)
            {
                del();
                r = true;
            }
            // Arrow keys move every selected label and picture box one pixel. If nothing is
            // selected, r stays false and the key goes on to the base class.
            if (keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right)
            {

                for (int i = 0; i < selectedlabels.Count; i++)
                {
                    // A white rectangle one pixel outside the control covers its old selection
                    // outline before the control moves.
                    pageGraphics.DrawRectangle(Pens.White, ((Control)selectedlabels[i]).Location.X - 1, ((Control)selectedlabels[i]).Location.Y - 1, ((Control)selectedlabels[i]).Width + 1, ((Control)selectedlabels[i]).Height + 1);

                    if (keyData == Keys.Up)
                    {
                        ((Control)selectedlabels[i]).Top = ((Control)selectedlabels[i]).Top - 1;
                        r = true;
                    }


                    if (keyData == Keys.Down)
                    {
                        ((Control)selectedlabels[i]).Top = ((Control)selectedlabels[i]).Top + 1;
                        r = true;
                    }


                    if (keyData == Keys.Left)
                    {
                        ((Control)selectedlabels[i]).Left = ((Control)selectedlabels[i]).Left - 1;
                        r = true;
                    }


                    if (keyData == Keys.Right)
                    {
                        ((Control)selectedlabels[i]).Left = ((Control)selectedlabels[i]).Left + 1;
                        r = true;
                    }

                    // The black outline is redrawn at the new position so the item still shows as
                    // selected.
                    pageGraphics.DrawRectangle(Pens.Black, ((Control)selectedlabels[i]).Location.X - 1, ((Control)selectedlabels[i]).Location.Y - 1, ((Control)selectedlabels[i]).Width + 1, ((Control)selectedlabels[i]).Height + 1);

                }


                for (int i = 0; i < selectedpic.Count; i++)
                {
                    pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);

                    if (keyData == Keys.Up)
                    {
                        ((PictureBox)selectedpic[i]).Top = ((PictureBox)selectedpic[i]).Top - 1;
                        r = true;
                    }


                    if (keyData == Keys.Down)
                    {
                        ((PictureBox)selectedpic[i]).Top = ((PictureBox)selectedpic[i]).Top + 1;
                        r = true;
                    }


                    if (keyData == Keys.Left)
                    {
                        ((PictureBox)selectedpic[i]).Left = ((PictureBox)selectedpic[i]).Left - 1;
                        r = true;
                    }


                    if (keyData == Keys.Right)
                    {
                        ((PictureBox)selectedpic[i]).Left = ((PictureBox)selectedpic[i]).Left + 1;
                        r = true;
                    }

                    pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);

                }
            }

            // The base handler runs only when the key was not handled here; a handled key does not
            // also reach the focused control.
            return r || base.ProcessCmdKey(ref msg, keyData);
        }

        private void label18_Click(object sender, EventArgs e)
        {
        }

        
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not during
            // finalization; the base class then releases the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
