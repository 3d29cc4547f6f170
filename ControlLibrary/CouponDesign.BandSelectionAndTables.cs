/*
 * Handles selection on the coupon design page: a rubber-band drag released on the page panel,
 * presses and releases on label and grid items, table clicks, and text entry for the selected
 * labels. All of these share the selectedlabels and selectedpic lists and the current item's data
 * in CouponD and ObjectType, and several of them set the layout tool buttons from the list counts.
 * Labels and grids both go into selectedlabels, while pictures are kept in selectedpic. Selection
 * is shown by drawing straight onto pageGraphics: a black rectangle one pixel outside each
 * selected item, and a white one over outlines and band rectangles that are being removed. Many
 * handlers tell a label from a grid by trying one cast and falling back to the other in a catch
 * block.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        /// <summary>
        /// Ends a rubber-band drag on the page panel. The selection is rebuilt from every label,
        /// picture and grid that overlaps the band rectangle. Each hit gets a black outline, and
        /// the layout buttons and property groups are then set for the new selection. The band
        /// field must already hold the final drag rectangle when this runs.
        /// </summary>
        private void pagePanel_MouseUp(object sender, MouseEventArgs e)
        {
            // Both lists are emptied before the scan, so a band selection replaces any earlier
            // selection instead of adding to it.
            selectedlabels.Clear(); selectedpic.Clear();
            
            // The band rectangle may have been drawn at either of two stored positions. Both are
            // painted over in white to remove the drag outline before the item outlines are drawn.
            pageGraphics.DrawRectangle(Pens.White, sPrevX, sPrevY, wPrevX, hPrevY);
            pageGraphics.DrawRectangle(Pens.White, sPrev1, sPrevY1, wPrevX, hPrevY);
            
            drawingBand = false;
            // CouponD and ObjectType end up describing the last matching control in
            // pagePanel.Controls order, not the first one hit.
            foreach (Control ctrl in pagePanel.Controls)
            {
                // inside records whether this control got a black outline. If it did not, a white
                // rectangle is drawn over any outline left from an earlier selection.
                bool inside = false;
                if (ctrl is Label)
                {
                    if (ctrl.Location.X + ctrl.Width >= band.X)
                    {
                        // Together with the test above, this keeps a control whose right edge lies
                        // between band.X and band.X + band.Width + ctrl.Width, which means its left edge
                        // is at or left of the box's right edge. So any control that overlaps the
                        // box is taken, even one that is only partly inside. For example, with
                        // band.X = 100, band.Width = 50 and a label at X = 140, Width = 30, the right
                        // edge of 170 is within 100..180, so the label is selected.
                        if (ctrl.Location.X + ctrl.Width <= band.X + band.Width+ctrl.Width)
                        {
                            if (ctrl.Location.Y+ctrl.Height >= band.Y)
                            {
                                // This is the same overlap rule applied vertically: the bottom
                                // edge must lie between band.Y and band.Y + band.Height + ctrl.Height.
                                if (ctrl.Location.Y+ctrl.Height  <= band.Y + band.Height+ctrl.Height)
                                {
                                    inside = true;
                                    pageGraphics.DrawRectangle(Pens.Black, ctrl.Location.X - 1, ctrl.Location.Y - 1, ctrl.Width+1, ctrl.Height+1);
                                    selectedlabels.Add(ctrl);
                                    CouponD = GetDataFromObject(ctrl);
                    
                                    // Type values 1 and 3 to 7 each map to an ObjectType string. A
                                    // Type of 2, or any value outside that set, leaves ObjectType
                                    // unchanged from the previous hit or selection.
                                    switch(CouponD.Type)
                                    {
                                        case 1:
                                            ObjectType="text";
                                            break;
                                        case 3:
                                            ObjectType="emp";
                                            break;
                                        case 4:
                                            ObjectType="colN";
                                            break;
                                        case 5:
                                            ObjectType="colV";
                                            break;
                                        case 6:
                                            ObjectType="dTable";
                                            break;
                                        case 7:
                                            ObjectType="cTable";
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    if (!inside)
                        pageGraphics.DrawRectangle(Pens.White, ctrl.Location.X-1, ctrl.Location.Y-1, ctrl.Width+1, ctrl.Height+1);
                }
                // Pictures use the same overlap test. They always set ObjectType to "pic" and are
                // collected in selectedpic instead of selectedlabels.
                if (ctrl is PictureBox)
                {
                    if (ctrl.Location.X  + ctrl.Width>= band.X)
                    {
                        if (ctrl.Location.X + ctrl.Width <= band.X + band.Width + ctrl.Width)
                        {
                            if (ctrl.Location.Y + ctrl.Height >= band.Y)
                            {
                                if (ctrl.Location.Y+ctrl.Height <= band.Y + band.Height + ctrl.Height)
                                {
                                    inside = true;
                                    pageGraphics.DrawRectangle(Pens.Black, ctrl.Location.X - 1, ctrl.Location.Y - 1, ctrl.Width + 1, ctrl.Height + 1);
                    
                                    selectedpic.Add(ctrl);
                                    CouponD=GetDataFromObject( ctrl);
                                    ObjectType="pic";
                                }
                            }
                        }
                    }
                    if (!inside)
                        pageGraphics.DrawRectangle(Pens.White, ctrl.Location.X - 1, ctrl.Location.Y - 1, ctrl.Width + 1, ctrl.Height + 1);
                }
                
                // Grids use the same overlap test and always set ObjectType to "dTable", whatever
                // Type their data holds.
                if (ctrl is DataGridView)
                {
                    if (ctrl.Location.X + ctrl.Width >= band.X)
                    {
                        if (ctrl.Location.X + ctrl.Width <= band.X + band.Width + ctrl.Width)
                        {
                            if (ctrl.Location.Y + ctrl.Height >= band.Y)
                            {
                                if (ctrl.Location.Y  + ctrl.Height<= band.Y + band.Height + ctrl.Height)
                                {
                                    inside = true;
                                    pageGraphics.DrawRectangle(Pens.Black, ctrl.Location.X - 1, ctrl.Location.Y - 1, ctrl.Width + 1, ctrl.Height + 1);
                                    // Grids share selectedlabels with labels, so the label-group
                                    // rules below count them as labels.
                                    selectedlabels.Add(ctrl);
                                    CouponD=GetDataFromObject( ctrl);
                                    ObjectType="dTable";
                                }
                            }
                        }
                    }
                    if (!inside)
                        pageGraphics.DrawRectangle(Pens.White, ctrl.Location.X - 1, ctrl.Location.Y - 1, ctrl.Width + 1, ctrl.Height + 1);
                }
                 // This reset runs once for each control, so after a scan the stored band
                 // coordinates are zero. With an empty panel the loop body never runs, and they
                 // keep their last values.
                 sPrevX = 0; sPrevY = 0; wPrevX = 0; hPrevY = 0;
            }
            
            // The layout buttons need a group of at least two items of one kind: two or more
            // labels and grids with no pictures, or two or more pictures with no labels or grids.
            // For example, a band that catches one label and one picture leaves every button
            // disabled.
            if (((selectedlabels.Count > 1 & selectedpic.Count == 0) | (selectedpic.Count > 1 & selectedlabels.Count == 0)))
                       {
                    AlignBottoms.Enabled=true;
                    AlignCenter.Enabled=true;
                    AlignTops.Enabled=true;
                    AlignRight.Enabled=true;
                    AlignLeft.Enabled=true;
                    MakeSameHeight.Enabled=true;
                    MakeSameWidth.Enabled=true;
            		MakeSameSize.Enabled=true;
                    Increasehorizontalspacing.Enabled=true;
                    Increaseverticalspacing.Enabled=true;
                    decreasehorizontalspacing.Enabled=true;
                    decreaseverticalspacing.Enabled=true;
                    removehorizspacing.Enabled=true;
                    removeverticalspacing.Enabled=true;
                    AlignMiddles.Enabled=true;
                       }
                       else
                       {
                                       AlignBottoms.Enabled=false;
                    AlignCenter.Enabled=false;
                    AlignTops.Enabled=false;
                    AlignRight.Enabled=false;
                    AlignLeft.Enabled=false;
                    MakeSameHeight.Enabled=false;
                    MakeSameWidth.Enabled=false;
            		MakeSameSize.Enabled=false;
                    Increasehorizontalspacing.Enabled=false;
                    Increaseverticalspacing.Enabled=false;
                    decreasehorizontalspacing.Enabled=false;
                    decreaseverticalspacing.Enabled=false;
                    removehorizspacing.Enabled=false;
                    removeverticalspacing.Enabled=false;
                    AlignMiddles.Enabled=false;
                       }
            
            // Any selected picture, with or without labels, disables the text and colour groups.
            // Nothing in this method turns them back on when no picture is selected.
            if (selectedpic.Count > 0 || (selectedpic.Count > 0 && selectedlabels.Count>0))
            {
            	this.textGroupBox.Enabled=false;
            	this.colorGroupBox.Enabled=false;
            	
            }
        }

        /// <summary>
        /// Pressing Return copies the text of itemTextBox into the selected items.
        /// </summary>
        private void itemTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    for (int i = 0; i < selectedlabels.Count; i++)
                    {
                        // Grids also sit in selectedlabels. Their cast to Label throws, and the
                        // empty catch skips them, so only labels get the new text; pictures in
                        // selectedpic are not touched.
                        try
                        {
                            ((Label)(selectedlabels[i])).Text = itemTextBox.Text;
                        }
                        catch { }
                    }
                }
                catch { MessageBox.Show("Value is wrong"); }
            }
        }

        private void Image_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Shows a clicked table's stored settings in the property panel: the position and size
        /// fields, value format, text, border width, the four border indicators and, when the data
        /// has children, its column list. It also sets mouseselect and hides the colour group.
        /// </summary>
        private void table_Click(object sender, EventArgs e)
        {
        	this.colorGroupBox.Visible=false;
            this.colorGroupBox.Enabled=false;
            mouseselect = true;

            CouponD = GetDataFromObject(sender);
            // The list is cleared after fillTextAComboBox runs and before the column list may be
            // refilled below, so a table with no children shows an empty list.
            fillTextAComboBox();
				ColDetailListView.Items.Clear();//cleaning column  info for text recod
            // The Contains check stops the columns tab from being added a second time when tables
            // are clicked repeatedly.
            if (!PropTabControl.TabPages.Contains(columnsTabPage))
            {
                PropTabControl.TabPages.Add(columnsTabPage);
            }
            // These fields come from CouponD as read from the clicked object, before the border
            // width is set.
            X.Text = CouponD.X.ToString();
            Y.Text = CouponD.Y.ToString();
            H.Text = CouponD.H.ToString();
            W.Text = CouponD.W.ToString();
            
            ValueFComboBox.Text = CouponD.ValueFormat;
            itemTextBox.Text = CouponD.StrValue;

            BorderWidth.Value = (decimal)CouponD.BorderWidth;
            // A new width runs BorderWidth_ValueChanged, which leaves CouponD on the last selected
            // item; the column list and its buttons work on the clicked table.
            CouponD = GetDataFromObject(sender);
            // Each border side is shown as FixedSingle when its flag is 1, and as Fixed3D for any
            // other value, including 0. For example, BorderTop = 1 and BorderLeft = 0 give a
            // single-line top indicator and a 3D left one.
            if (CouponD.BorderTop == 1)
            {
                TopLabel.BorderStyle = BorderStyle.FixedSingle;

            }
            else
            {
                TopLabel.BorderStyle = BorderStyle.Fixed3D;

            }
            if (CouponD.BorderLeft == 1)
            {
                LeftLabel.BorderStyle = BorderStyle.FixedSingle;

            }
            else
            {
                LeftLabel.BorderStyle = BorderStyle.Fixed3D;
            }

            if (CouponD.BorderRight == 1)
            {
                RightLabel.BorderStyle = BorderStyle.FixedSingle;
            }
            else
            {
                RightLabel.BorderStyle = BorderStyle.Fixed3D;
            }
            if (CouponD.BorderBottom == 1)
            {
                DownLabel.BorderStyle = BorderStyle.FixedSingle;
            }
            else
            {
                DownLabel.BorderStyle = BorderStyle.Fixed3D;
            }
            
                       
            // The column list is filled only when Children is non-null. When it is null, the list
            // stays empty after the Clear above.
            if(CouponD.Children!=null)
            {
            	FillColumnListFromSelectedObject();
            }
                       
            
        }
        /// <summary>
        /// Ends a press on a table. The cursor is set back to the arrow, the selected grids are
        /// outlined again, and the drag flags are cleared.
        /// </summary>
        private void table_Mouseup(object sender, MouseEventArgs e)
        {
        	
            this.Cursor = Cursors.Arrow;
            // Each selected item is repainted white and then black over the same rectangle. The
            // casts are to DataGridView, so a label in the list throws and is skipped by the empty
            // catch; only grids are redrawn.
            for (int i = 0; i < selectedlabels.Count; i++)
            {
                try
                {
                    pageGraphics.DrawRectangle(Pens.White, ((DataGridView)(selectedlabels[i])).Location.X - 1, ((DataGridView)(selectedlabels[i])).Location.Y - 1, ((DataGridView)(selectedlabels[i])).Width + 1, ((DataGridView)(selectedlabels[i])).Height + 1);
                    pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)(selectedlabels[i])).Location.X - 1, ((DataGridView)(selectedlabels[i])).Location.Y - 1, ((DataGridView)(selectedlabels[i])).Width + 1, ((DataGridView)(selectedlabels[i])).Height + 1);
                }
                catch
                {
                }
            }
            // mousedown is cleared only when the form's cursor reads back as the arrow set above.
            // mousemo is cleared on every release.
            if (this.Cursor == Cursors.Arrow)
                mousedown = false;
            mousemo = false;
        }
        /// <summary>
        /// Uses a narrower rule than pagePanel_MouseUp: the tools are enabled only for two or more
        /// labels or grids with no pictures. A selection made only of pictures leaves them disabled
        /// here.
        /// </summary>
        private void UpdateToolButtons_Click(object sender, EventArgs e)
        {
           
            if (((selectedlabels.Count > 1 & selectedpic.Count == 0)))
            {
                    AlignBottoms.Enabled=true;
                    AlignCenter.Enabled=true;
                    AlignTops.Enabled=true;
                    AlignRight.Enabled=true;
                    AlignLeft.Enabled=true;
                    MakeSameHeight.Enabled=true;
                    MakeSameWidth.Enabled=true;
            		MakeSameSize.Enabled=true;
                    Increasehorizontalspacing.Enabled=true;
                    Increaseverticalspacing.Enabled=true;
                    decreasehorizontalspacing.Enabled=true;
                    decreaseverticalspacing.Enabled=true;
                    removehorizspacing.Enabled=true;
                    removeverticalspacing.Enabled=true;
                    AlignMiddles.Enabled=true;
            }
            else
            {
                                                        AlignBottoms.Enabled=false;
                    AlignCenter.Enabled=false;
                    AlignTops.Enabled=false;
                    AlignRight.Enabled=false;
                    AlignLeft.Enabled=false;
                    MakeSameHeight.Enabled=false;
                    MakeSameWidth.Enabled=false;
            		MakeSameSize.Enabled=false;
                    Increasehorizontalspacing.Enabled=false;
                    Increaseverticalspacing.Enabled=false;
                    decreasehorizontalspacing.Enabled=false;
                    decreaseverticalspacing.Enabled=false;
                    removehorizspacing.Enabled=false;
                    removeverticalspacing.Enabled=false;
                    AlignMiddles.Enabled=false;
            }
        }
        /// <summary>
        /// Handles a press on a label or a grid. The code first treats sender as a Label. For a
        /// grid, the Label cast in the first test throws InvalidCastException, and the catch block
        /// repeats the same steps with DataGridView casts. The method ends by setting the layout
        /// buttons for the resulting selection.
        /// </summary>
        public void table_MouseDown(object sender, MouseEventArgs e)
        {
			this.colorGroupBox.Visible=false;
            try
            {


                // A press at e.X = -1, or on the last pixel column (for example e.X = 79 on a
                // width of 80), only sets mousedown and mousemo and records the press point; the
                // selection and CouponD stay as they are. Because || stops at a true left side,
                // e.X = -1 never evaluates the cast, so a grid pressed there also takes this
                // branch inside the try.
                if (e.X + 1 == 0 || e.X + 1 == ((Label)(sender)).Width)
                {
                    mousedown = true;
                    mousemo = true;
                    this.PrevX = e.X;
                    this.PrevY = e.Y;
                }
                else
                {
                    bool flag = true;
                    // With Ctrl held, sender is added unless it is already in the list. A Ctrl
                    // press never removes an item, and pictures already selected stay selected,
                    // which keeps the layout tools disabled.
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        for (int i = 0; i < selectedlabels.Count; i++)
                        {
                            if (sender == selectedlabels[i])
                            {
                                flag = false;
                                break;
                            }
                        }
                        if (flag == true)
                        {
                            selectedlabels.Add((Label)(sender));
                            try
                            {
                                pageGraphics.DrawRectangle(Pens.Black, ((Label)(sender)).Location.X - 1, ((Label)(sender)).Location.Y-1, ((Label)(sender)).Width + 1, ((Label)(sender)).Height + 1);
                            }
                            catch
                            {
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)(sender)).Location.X - 1, ((DataGridView)(sender)).Location.Y-1, ((DataGridView)(sender)).Width + 1, ((DataGridView)(sender)).Height + 1);
                            }
                        }

                        this.mousedown = true;
                    }
                    else
                    {
                        // Without Ctrl, pressing an item that is already selected keeps the whole
                        // selection and only sets mousedown. Pressing any other item replaces the
                        // selection with that item alone.
                        bool flag1 = false;
                        for (int i = 0; i < selectedlabels.Count; i++)
                        {
                            if (sender == selectedlabels[i])
                            {
                                flag1 = true;
                                this.mousedown = true;
                                break;
                            }
                        }
                        if (!flag1)
                        {
                            for (int i = 0; i < selectedlabels.Count; i++)
                            {
                                // Old outlines are erased in white. The Label cast is tried first,
                                // and a grid in the list falls through to the DataGridView cast in
                                // the catch.
                                try
                                {
                                    pageGraphics.DrawRectangle(Pens.White, ((Label)(selectedlabels[i])).Location.X - 1, ((Label)(selectedlabels[i])).Location.Y-1, ((Label)(selectedlabels[i])).Width + 1, ((Label)(selectedlabels[i])).Height + 1);
                                }
                                catch
                                {
                                    pageGraphics.DrawRectangle(Pens.White, ((DataGridView)(selectedlabels[i])).Location.X - 1, ((DataGridView)(selectedlabels[i])).Location.Y-1, ((DataGridView)(selectedlabels[i])).Width + 1, ((DataGridView)(selectedlabels[i])).Height + 1);
                                }
                            }
                            // Picture outlines are erased and the picture list is emptied too, as
                            // on the grid path below.
                            for (int i = 0; i < selectedpic.Count; i++)
                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)(selectedpic[i])).Location.X - 1, ((PictureBox)(selectedpic[i])).Location.Y-1, ((PictureBox)(selectedpic[i])).Width + 1, ((PictureBox)(selectedpic[i])).Height + 1);
                            selectedpic.Clear();
                            selectedlabels.Clear();
                            selectedlabels.Add((Label)(sender));
                            this.mousedown = true;
                            pageGraphics.DrawRectangle(Pens.Black, ((Label)(sender)).Location.X - 1, ((Label)(sender)).Location.Y-1, ((Label)(sender)).Width + 1, ((Label)(sender)).Height + 1);
                        }
                    }

                     // CouponD and ObjectType follow the pressed item, even after a Ctrl press on
                     // an item that was already selected. A Type outside the cases below leaves
                     // ObjectType unchanged.
                     CouponD = GetDataFromObject(sender);
                    switch(CouponD.Type)
                    {
                        case 1:
                            ObjectType="text";
                            break;
                        case 3:
                            ObjectType="emp";
                            break;
                        case 4:
                            ObjectType="colN";
                            break;
                        case 5:
                            ObjectType="colV";
                            break;
                        case 6:
                            ObjectType="dTable";
                            break;
                        case 7:
                            ObjectType="cTable";
                            break;
                    }
                             // LabelBox is set only when a label is pressed. A grid press leaves it
                             // at the previous label.
                             LabelBox = (Label)(sender);

                    // PrevX and PrevY hold the press point in the pressed item's own client
                    // coordinates, as MouseEventArgs gives them.
                    this.PrevX = e.X;
                    this.PrevY = e.Y;
                }
            }
			catch
            {
                
                
                // On this path sender is a grid, so this cast succeeds, and the edge test runs
                // against the grid's width.
                if (e.X + 1 == 0 || e.X + 1 == ((DataGridView)(sender)).Width)
                {
                    mousedown = true;
                    mousemo = true;
                    this.PrevX = e.X;
                    this.PrevY = e.Y;
                }
                else
                {
                    bool flag = true;
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        // The Ctrl rule matches the label path: an already-listed grid is not
                        // added twice, and mousedown is set either way.
                        for (int i = 0; i < selectedlabels.Count; i++)
                        {
                            if (sender == selectedlabels[i])
                            {
                                flag = false;
                                break;
                            }
                        }
                        if (flag == true)
                        {
                            selectedlabels.Add((DataGridView)(sender));

                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)(sender)).Location.X - 1, ((DataGridView)(sender)).Location.Y-1, ((DataGridView)(sender)).Width + 1, ((DataGridView)(sender)).Height + 1);
                        }

                        this.mousedown = true;
                    }
                    else
                    {
                        bool flag1 = false;
                        for (int i = 0; i < selectedlabels.Count; i++)
                        {
                            if (sender == selectedlabels[i])
                            {
                                flag1 = true;
                                this.mousedown = true;
                                break;
                            }
                        }
                        if (!flag1)
                        {
                            for (int i = 0; i < selectedlabels.Count; i++)
                            {
                                try
                                {
                                    // Here the erase tries the DataGridView cast first and falls
                                    // back to Label, the reverse of the order on the label path.
                                    pageGraphics.DrawRectangle(Pens.White, ((DataGridView)(selectedlabels[i])).Location.X - 1, ((DataGridView)(selectedlabels[i])).Location.Y-1, ((DataGridView)(selectedlabels[i])).Width + 1, ((DataGridView)(selectedlabels[i])).Height + 1);
                                }
                                catch
                                {
                                    pageGraphics.DrawRectangle(Pens.White, ((Label)(selectedlabels[i])).Location.X - 1, ((Label)(selectedlabels[i])).Location.Y-1, ((Label)(selectedlabels[i])).Width + 1, ((Label)(selectedlabels[i])).Height + 1);
                                }
                            }
                            
                            
                            for (int i = 0; i < selectedpic.Count; i++)
                            {

                                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)(selectedpic[i])).Location.X - 1, ((PictureBox)(selectedpic[i])).Location.Y-1, ((PictureBox)(selectedpic[i])).Width + 1, ((PictureBox)(selectedpic[i])).Height + 1);


                            }
                            selectedpic.Clear();
                            selectedlabels.Clear();
                            selectedlabels.Add((DataGridView)(sender));
                            this.mousedown = true;
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)(sender)).Location.X - 1, ((DataGridView)(sender)).Location.Y-1, ((DataGridView)(sender)).Width + 1, ((DataGridView)(sender)).Height + 1);
                        }
                    }

                     // A grid's data sets CouponD and ObjectType through the same Type mapping as
                     // a label's, even though a band selection always marks a grid as "dTable".
                     CouponD = GetDataFromObject(sender);
                    switch(CouponD.Type)
                    {
                        case 1:
                            ObjectType="text";
                            break;
                        case 3:
                            ObjectType="emp";
                            break;
                        case 4:
                            ObjectType="colN";
                            break;
                        case 5:
                            ObjectType="colV";
                            break;
                        case 6:
                            ObjectType="dTable";
                            break;
                        case 7:
                            ObjectType="cTable";
                            break;
                    }

                    this.PrevX = e.X;
                    this.PrevY = e.Y;
                }
            }
            // This is the same enabling rule as in UpdateToolButtons_Click: two or more labels or grids,
            // and no pictures.
            if (((selectedlabels.Count > 1 & selectedpic.Count == 0)))
            {
                    AlignBottoms.Enabled=true;
                    AlignCenter.Enabled=true;
                    AlignTops.Enabled=true;
                    AlignRight.Enabled=true;
                    AlignLeft.Enabled=true;
                    MakeSameHeight.Enabled=true;
                    MakeSameWidth.Enabled=true;
            		MakeSameSize.Enabled=true;
                    Increasehorizontalspacing.Enabled=true;
                    Increaseverticalspacing.Enabled=true;
                    decreasehorizontalspacing.Enabled=true;
                    decreaseverticalspacing.Enabled=true;
                    removehorizspacing.Enabled=true;
                    removeverticalspacing.Enabled=true;
                    AlignMiddles.Enabled=true;
            }
            else
            {
                    AlignBottoms.Enabled=false;
                    AlignCenter.Enabled=false;
                    AlignTops.Enabled=false;
                    AlignRight.Enabled=false;
                    AlignLeft.Enabled=false;
                    MakeSameHeight.Enabled=false;
                    MakeSameWidth.Enabled=false;
            		MakeSameSize.Enabled=false;
                    Increasehorizontalspacing.Enabled=false;
                    Increaseverticalspacing.Enabled=false;
                    decreasehorizontalspacing.Enabled=false;
                    decreaseverticalspacing.Enabled=false;
                    removehorizspacing.Enabled=false;
                    removeverticalspacing.Enabled=false;
                    AlignMiddles.Enabled=false;
            }
        }
    }
}
