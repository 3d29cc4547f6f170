/*
 * Rebuilds a saved coupon layout as controls on pagePanel, and lines up or resizes the items the
 * user has selected. CouponDesign_Load reads the stored rows for designguid and sends each one by
 * Type: 2 goes to DrawPicture, 8 to DrawBarcode, and 1, 3, 4, 5 and 6 to DrawLabel; any other type
 * is skipped. Each draw method builds a WinForms control at the row's X, Y, W and H, wires the
 * shared mouse and drag handlers, and adds the control to pagePanel. It then records a
 * CouponObjectData that pairs the control with d.Copy(), in Text_al for text and tables or Pic_al
 * for pictures and barcodes. Picture and barcode rows that throw while being built go into
 * Delete_AL instead. SameWidthAsFirst_Click and AlignRight_Click act on the shared selectedlabels
 * and selectedpic lists, taking their anchor from selectedfirst or from the first entry of each
 * list.
 */
namespace ControlLibrary
{
    partial class CouponDesign
    {
        #region DrawReport
        /// <summary>
        /// Puts a text-type row on pagePanel as a control. Type 6 becomes a grid that holds a table.
        /// The other types become a Label. Either way the control and a copy of the row are added
        /// to Text_al.
        /// </summary>
        private void DrawLabel(DataAccess.CouponDataRow d)
        {
            // Only Type 6 gets a grid. Every other type that reaches this method gets a Label;
            // from the load switch those are 1, 3, 4 and 5.
            if (d.Type == 6)
            {
                System.Windows.Forms.DataGridView lbl = new System.Windows.Forms.DataGridView();
                // A null StrValue becomes the empty string, so Text always receives a string.
                lbl.Text = d.StrValue == null ? "" : d.StrValue;
                lbl.AllowDrop = true;
                lbl.AutoSize = false;
                lbl.Location = new System.Drawing.Point(d.X, d.Y);
                lbl.Size = new System.Drawing.Size(d.W, d.H);
                // Grids use the table_ handlers and get no DragEnter or DragDrop handlers, unlike
                // the Label branch. Code that moves or selects a grid must therefore go through
                // the table_ methods.
                lbl.MouseDown += new System.Windows.Forms.MouseEventHandler(table_MouseDown);
                lbl.MouseUp += new System.Windows.Forms.MouseEventHandler(table_Mouseup);
                lbl.MouseMove += new System.Windows.Forms.MouseEventHandler(table_MouseMove);
                lbl.Click += new System.EventHandler(table_Click);
                // Scroll bars, headers and user resizing are all turned off, so the grid shows
                // only its cells inside the stored W by H box.
                lbl.ScrollBars = System.Windows.Forms.ScrollBars.None;
                lbl.AllowUserToResizeColumns = false;
                lbl.AllowUserToResizeRows = false;
                lbl.ColumnHeadersVisible = false;
                lbl.RowHeadersVisible = false;
                lbl.BackColor = System.Drawing.Color.LightBlue;
                // The cast to int drops any fractional part of FontSiza: a stored 9.75 gives a
                // 9-point font.
                lbl.Font = new System.Drawing.Font(d.FontName, (int)d.FontSiza);
                // Controls are added in the order the rows arrive. BringToFront puts each new
                // control above those added before it, so later rows draw over earlier ones where
                // they overlap.
                pagePanel.Controls.Add(lbl);
                lbl.BringToFront();
                // The wrapper starts with an empty row, and CouD is replaced on the next line with
                // a copy of d. The control and CouD must stay paired, because the lists hold both
                // together.
                DataAccess.CouponObjectData obj = new DataAccess.CouponObjectData(lbl, new DataAccess.CouponDataRow());
                obj.CouD = d.Copy();
                // FixedSingle is set only when all four border flags equal 1. Any other mix, such
                // as top and bottom only, leaves the control's default border.
                if (d.BorderBottom == 1 && d.BorderLeft == 1 && d.BorderRight == 1 && d.BorderTop == 1)
                {
                    lbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                }
                // The object goes into Text_al first. Its Children are then loaded by the copied
                // row's GUID, and only grids get Children; the Label branch never fills them.
                Text_al.Add(obj);
                obj.CouD.Children = DataAccess.AttendanceParamData.GetCouponColDetails(obj.CouD.GUID);
            }
            else
            {
                // Label branch, reached for types 1, 3, 4 and 5.
                System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
                lbl.Text = d.StrValue == null ? "" : d.StrValue;
                lbl.AllowDrop = true;
                lbl.AutoSize = false;
                lbl.Location = new System.Drawing.Point(d.X, d.Y);
                lbl.Size = new System.Drawing.Size(d.W, d.H);
                // DragEnter gets two handlers, text_DragOver here and allDragEnter below. Both run
                // on each DragEnter, in the order they were added.
                lbl.MouseUp += new System.Windows.Forms.MouseEventHandler(Text_Mouseup);
                lbl.MouseMove += new System.Windows.Forms.MouseEventHandler(Text_MouseMove);
                lbl.DragEnter += new System.Windows.Forms.DragEventHandler(text_DragOver);
                lbl.Click += new System.EventHandler(text_Click);
                lbl.DragDrop += new System.Windows.Forms.DragEventHandler(Text_DragDrop);
                lbl.MouseDown += new System.Windows.Forms.MouseEventHandler(Text_MouseDown);
                lbl.DragEnter += new System.Windows.Forms.DragEventHandler(allDragEnter);
                lbl.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                // BackColor holds a packed ARGB integer, and FromArgb unpacks it; the grid branch
                // ignores it and always uses LightBlue.
                lbl.BackColor = System.Drawing.Color.FromArgb(d.BackColor);
                // GetTextAlignment turns the stored TextAlign code into a ContentAlignment value.
                lbl.TextAlign = GetTextAlignment(d.TextAlign);
                lbl.Font = new System.Drawing.Font(d.FontName, (int)d.FontSiza);
                pagePanel.Controls.Add(lbl);
                lbl.BringToFront();
                DataAccess.CouponObjectData obj = new DataAccess.CouponObjectData(lbl, new DataAccess.CouponDataRow());
                obj.CouD = d.Copy();
                if (d.BorderBottom == 1 && d.BorderLeft == 1 && d.BorderRight == 1 && d.BorderTop == 1)
                {
                    lbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                }

                #region by name
                // A Type 3 label shows its field name as a placeholder, but only for the twelve
                // names tested below. Any other FieldName keeps the StrValue text set earlier.
                // Each test is a separate if, so at most one of them matches.
                if (d.Type == 3)
                {
                    if (d.FieldName == "CardNum")
                    {
                        lbl.Text = "CardNum";
                    }
                    if (d.FieldName == "EmpLatinName")
                    {
                        lbl.Text = "EmpLatinName";
                    }
                    if (d.FieldName == "EmpCode")
                    {
                        lbl.Text = "EmpCode";
                    }
                    if (d.FieldName == "EmpNum")
                    {
                        lbl.Text = "EmpNum";
                    }
                    if (d.FieldName == "EmpName")
                    {
                        lbl.Text = "EmpName";
                    }
                    if (d.FieldName == "EmpDept")
                    {
                        lbl.Text = "EmpDept";
                    }
                    if (d.FieldName == "StartDate")
                    {
                        lbl.Text = "StartDate";
                    }
                    if (d.FieldName == "EndDate")
                    {
                        lbl.Text = "EndDate";
                    }
                    if (d.FieldName == "MonthName")
                    {
                        lbl.Text = "MonthName";
                    }
                    if (d.FieldName == "Year")
                    {
                        lbl.Text = "Year";
                    }
                    if (d.FieldName == "Changes")
                    {
                        lbl.Text = "Changes";
                    }
                    if (d.FieldName == "DeptCode")
                    {
                        lbl.Text = "DeptCode";
                    }
                }
                // A Type 4 label shows the parameter name looked up by GUID_Value in place of
                // StrValue.
                if (d.Type == 4)
                {
                    lbl.Text = DataAccess.AttendanceParamData.Getparamname(d.GUID_Value);
                }
                // Type 5 shows the same looked-up name with "(Value)" added, e.g.
                // "Overtime(Value)" for a parameter named Overtime.
                if (d.Type == 5)
                {
                    lbl.Text = DataAccess.AttendanceParamData.Getparamname(d.GUID_Value) + "(Value)";
                }
                #endregion

                // The object is added to Text_al only after its text has been chosen, and it gets
                // no Children lookup.
                Text_al.Add(obj);
            }
        }
        /// <summary>
        /// Builds a PictureBox for an image row. The image comes from the stored bytes in d.image.
        /// StrValue is used only for the control's Name and for the error message.
        /// </summary>
        private void DrawPicture(DataAccess.CouponDataRow d)
        {
            // Any exception raised here goes to the catch, which skips the control. That includes
            // a null StrValue, which fails at Split, and bytes that Image.FromStream can't read.
            try
            {
                // Name keeps only the part after the last backslash, so "img\logo.png" gives
                // "logo.png". A value with no backslash is used whole.
                string[] FileName = d.StrValue.Split('\\');
                System.Windows.Forms.PictureBox p = new System.Windows.Forms.PictureBox();
                p.Name = FileName[FileName.Length - 1];
                p.AllowDrop = true;
                p.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                p.Location = new System.Drawing.Point(d.X, d.Y);
                // With no stored bytes the box is still created, but it stays empty.
                if (d.image != null)
                {
                    // The MemoryStream is left open, because GDI+ needs the stream of an Image
                    // made by FromStream for as long as that Image exists.
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(d.image);
                    p.Image = System.Drawing.Image.FromStream(ms);
                }
                // StretchImage scales the image to exactly W by H, whatever its own size.
                p.Size = new System.Drawing.Size(d.W, d.H);
                p.MouseDown += new System.Windows.Forms.MouseEventHandler(Pic_MouseDown);
                p.MouseMove += new System.Windows.Forms.MouseEventHandler(Pic_MouseMove);
                p.MouseUp += new System.Windows.Forms.MouseEventHandler(pic_Mouseup);
                p.MouseClick += new System.Windows.Forms.MouseEventHandler(pic_Click);
                pagePanel.Controls.Add(p);
                p.BringToFront();
                DataAccess.CouponObjectData obj = new DataAccess.CouponObjectData(p, new DataAccess.CouponDataRow());
                obj.CouD = d.Copy();
                Pic_al.Add(obj);
            }
            catch (System.Exception)
            {
                // The failed row goes into Delete_AL and no control or Pic_al entry is made. The
                // message quotes the raw StrValue.
                Delete_AL.Add(d);
                System.Windows.Forms.MessageBox.Show("The file \"" + d.StrValue + "\"was not found");
            }
        }
        /// <summary>
        /// Builds a barcode as a PictureBox. A blank W by H bitmap holds the place until
        /// GetBarcodeImage supplies the real image. The result goes into the same Pic_al list as
        /// pictures and uses the same Pic_ and pic_ handlers.
        /// </summary>
        private void DrawBarcode(DataAccess.CouponDataRow d)
        {
            try
            {
                System.Windows.Forms.PictureBox p = new System.Windows.Forms.PictureBox();
                p.AllowDrop = true;
                p.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                p.Location = new System.Drawing.Point(d.X, d.Y);
                // The Bitmap constructor throws ArgumentException when W or H is zero or negative.
                // Such a row ends in the catch and is added to Delete_AL.
                System.Drawing.Image i = new System.Drawing.Bitmap(d.W, d.H);

                p.Image = i;
                p.Size = new System.Drawing.Size(d.W, d.H);
                p.MouseDown += new System.Windows.Forms.MouseEventHandler(Pic_MouseDown);
                p.MouseMove += new System.Windows.Forms.MouseEventHandler(Pic_MouseMove);
                p.MouseUp += new System.Windows.Forms.MouseEventHandler(pic_Mouseup);
                p.MouseClick += new System.Windows.Forms.MouseEventHandler(pic_Click);
                pagePanel.Controls.Add(p);
                p.BringToFront();
                DataAccess.CouponObjectData obj = new DataAccess.CouponObjectData(p, new DataAccess.CouponDataRow());
                obj.CouD = d.Copy();
                // WriteBarcodePropToInterface is called with the copied row before the image is
                // made, and GetBarcodeImage works from that same copy, so the barcode reflects
                // obj.CouD and not d.
                WriteBarcodePropToInterface(obj.CouD);
                p.Image = GetBarcodeImage(obj.CouD);
                // The placeholder bitmap is no longer shown once p.Image is replaced, so it is
                // disposed here.
                i.Dispose();
                Pic_al.Add(obj);
            }
            catch (System.Exception)
            {
                // A barcode failure takes the same path and shows the same message as a missing
                // picture file.
                Delete_AL.Add(d);
                System.Windows.Forms.MessageBox.Show("The file \"" + d.StrValue + "\"was not found");
            }
        }
        /// <summary>
        /// Runs when the designer loads. It replaces LabelBox and PicBox with new controls before
        /// it redraws the stored rows of designguid.
        /// </summary>
        private void CouponDesign_Load(object sender, System.EventArgs e)
        {
            LabelBox = new System.Windows.Forms.Label();
            PicBox = new System.Windows.Forms.PictureBox();

            //Load all the previous requested report
            foreach (DataAccess.CouponObjectData d in DataAccess.AttendanceParamData.GetCouponDetails(designguid))
            {
                // The switch reads the row inside each returned CouponObjectData and passes only
                // that row on. The draw methods build new controls and wrappers of their own.
                switch (d.CouD.Type)
                {
                    case 2:
                        {
                            DrawPicture(d.CouD);
                            break;
                        }
                    case 8:
                        {
                            DrawBarcode(d.CouD);
                            break;
                        }
                    case 1:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        {
                            DrawLabel(d.CouD);
                            break;
                        }
                }
            }
        }

        #endregion
        /// <summary>
        /// Gives every selected text item the width of selectedlabels[0], and every selected
        /// picture the width of selectedpic[0]; each list has its own anchor and selectedfirst is
        /// not used. Each label entry is first cast to Label, and if that cast throws it is handled
        /// as a DataGridView. Outlines on pageGraphics are not redrawn here.
        /// </summary>
        private void SameWidthAsFirst_Click(object sender, System.EventArgs e)
        {
            //define Align widght 
            for (int i = 0; i < selectedlabels.Count; i++)
            {
                try
                {
                    ((System.Windows.Forms.Label)selectedlabels[i]).Width = ((System.Windows.Forms.Control)selectedlabels[0]).Width;
                }
                catch
                {
                    ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width = ((System.Windows.Forms.Control)selectedlabels[0]).Width;
                }

            }
            // Pictures follow only selectedpic[0], even when the text items were sized from a
            // different first entry.
            for (int i = 0; i < selectedpic.Count; i++)
            {
                ((System.Windows.Forms.PictureBox)selectedpic[i]).Width = ((System.Windows.Forms.PictureBox)selectedpic[0]).Width;
            }
        }

        /// <summary>
        /// Aligns the right edges of the selected items. The anchor is selectedfirst when it is
        /// set, else the first item of each list. Outlines drawn on pageGraphics are repainted to follow each
        /// moved item.
        /// </summary>
        private void AlignRight_Click(object sender, System.EventArgs e)
        {
            //define Align right
            for (int i = 0; i < selectedlabels.Count; i++)
            {
                // The try treats the item, and the anchor when selectedfirst is null, as Labels.
                // If either is really a DataGridView the cast throws, and the catch handles the
                // grid cases. Each move keeps the anchor's right edge and the item's Y. With
                // anchor X 100 and width 200, an item 80 wide moves to X 100 + (200 - 80) = 220,
                // so it ends at 300, the same as the anchor.
                try
                {
                    if (selectedfirst == null)
                    {
                        // The outline one pixel outside the control is drawn over in white at the
                        // old place, then the item moves, then a black outline is drawn at the new
                        // place. This keeps one visible selection frame per item.
                        pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                        ((System.Windows.Forms.Label)selectedlabels[i]).Location = new System.Drawing.Point(((System.Windows.Forms.Label)selectedlabels[0]).Location.X + (((System.Windows.Forms.Label)selectedlabels[0]).Width - ((System.Windows.Forms.Label)selectedlabels[i]).Width), ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y);
                        pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                    }
                    else
                    {
                        // Only one of these three type tests can match. If selectedfirst is none
                        // of Label, PictureBox or DataGridView, the item is not moved.
                        if (selectedfirst is System.Windows.Forms.Label)
                        {

                            pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                            ((System.Windows.Forms.Label)selectedlabels[i]).Location = new System.Drawing.Point(((System.Windows.Forms.Label)selectedfirst).Location.X + (((System.Windows.Forms.Label)selectedfirst).Width - ((System.Windows.Forms.Label)selectedlabels[i]).Width), ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y);
                            pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);

                        }
                        if (selectedfirst is System.Windows.Forms.PictureBox)
                        {

                            pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                            ((System.Windows.Forms.Label)selectedlabels[i]).Location = new System.Drawing.Point(((System.Windows.Forms.PictureBox)selectedfirst).Location.X + (((System.Windows.Forms.PictureBox)selectedfirst).Width - ((System.Windows.Forms.Label)selectedlabels[i]).Width), ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y);
                            pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                        }
                        if (selectedfirst is System.Windows.Forms.DataGridView)
                        {

                            pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                            ((System.Windows.Forms.Label)selectedlabels[i]).Location = new System.Drawing.Point(((System.Windows.Forms.DataGridView)selectedfirst).Location.X + (((System.Windows.Forms.DataGridView)selectedfirst).Width - ((System.Windows.Forms.Label)selectedlabels[i]).Width), ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y);
                            pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                        }
                    }
                }
                catch
                {
                    // Reached when a cast in the try failed: the item, or selectedlabels[0] as
                    // anchor, is not a Label. With no selectedfirst, the nested tries test each
                    // mix in turn: both grids, then a Label item with a grid anchor, then a grid
                    // item with a Label anchor.
                    if (selectedfirst == null)
                    {
                        try
                        {
                            pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width + 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Height + 1);
                            ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location = new System.Drawing.Point(((System.Windows.Forms.DataGridView)selectedlabels[0]).Location.X + (((System.Windows.Forms.DataGridView)selectedlabels[0]).Width - ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width), ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y);
                            pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width + 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Height + 1);
                        }
                        catch
                        {
                            // Item is a Label and selectedlabels[0] is a DataGridView, so the
                            // right edge is taken from the grid.
                            try
                            {
                                pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                                ((System.Windows.Forms.Label)selectedlabels[i]).Location = new System.Drawing.Point(((System.Windows.Forms.DataGridView)selectedlabels[0]).Location.X + (((System.Windows.Forms.DataGridView)selectedlabels[0]).Width - ((System.Windows.Forms.Label)selectedlabels[i]).Width), ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y);
                                pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                            }
                            catch
                            {
                                // Last mix: the item is a DataGridView and selectedlabels[0] is a
                                // Label.
                                pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width + 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Height + 1);
                                ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location = new System.Drawing.Point(((System.Windows.Forms.Label)selectedlabels[0]).Location.X + (((System.Windows.Forms.Label)selectedlabels[0]).Width - ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width), ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y);
                                pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width + 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Height + 1);
                            }
                        }
                    }
                    else
                    {
                        // With selectedfirst set, the catch treats the item as a DataGridView and
                        // takes the right edge from selectedfirst, whatever its type.
                        if (selectedfirst is System.Windows.Forms.Label)
                        {
                            pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width + 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Height + 1);
                            ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location = new System.Drawing.Point(((System.Windows.Forms.Label)selectedfirst).Location.X + (((System.Windows.Forms.Label)selectedfirst).Width - ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width), ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y);
                            pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width + 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Height + 1);

                        }
                        if (selectedfirst is System.Windows.Forms.PictureBox)
                        {
                            pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width + 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Height + 1);
                            ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location = new System.Drawing.Point(((System.Windows.Forms.PictureBox)selectedfirst).Location.X + (((System.Windows.Forms.PictureBox)selectedfirst).Width - ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width), ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y);
                            pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width + 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Height + 1);
                        }
                        if (selectedfirst is System.Windows.Forms.DataGridView)
                        {
                            pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width + 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Height + 1);
                            ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location = new System.Drawing.Point(((System.Windows.Forms.DataGridView)selectedfirst).Location.X + (((System.Windows.Forms.DataGridView)selectedfirst).Width - ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width), ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y);
                            pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width + 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Height + 1);
                        }
                    }


                }

            }
            // Pictures are aligned in a separate pass. With no selectedfirst the anchor is
            // selectedpic[0], so labels and pictures can end on two different right edges. Setting
            // selectedfirst gives both lists one shared edge.
            for (int i = 0; i < selectedpic.Count; i++)
            {
                // Same erase, move and redraw steps as for labels, with selectedpic[0] as the
                // anchor; a picture anchored on itself stays where it is.
                if (selectedfirst == null)
                {
                    pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Height + 1);
                    ((System.Windows.Forms.PictureBox)selectedpic[i]).Location = new System.Drawing.Point(((System.Windows.Forms.PictureBox)selectedpic[0]).Location.X + (((System.Windows.Forms.PictureBox)selectedpic[0]).Width - ((System.Windows.Forms.PictureBox)selectedpic[i]).Width), ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.Y);
                    pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Height + 1);
                }
                else
                {
                    // Each branch casts selectedfirst to its real type only to read Location and
                    // Width. The new X is again anchor X plus anchor width minus the picture's own
                    // width.
                    if (selectedfirst is System.Windows.Forms.Label)
                    {
                        pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Height + 1);
                        ((System.Windows.Forms.PictureBox)selectedpic[i]).Location = new System.Drawing.Point(((System.Windows.Forms.Label)selectedfirst).Location.X + (((System.Windows.Forms.Label)selectedfirst).Width - ((System.Windows.Forms.PictureBox)selectedpic[i]).Width), ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.Y);
                        pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Height + 1);

                    }
                    if (selectedfirst is System.Windows.Forms.PictureBox)
                    {

                        pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Height + 1);
                        ((System.Windows.Forms.PictureBox)selectedpic[i]).Location = new System.Drawing.Point(((System.Windows.Forms.PictureBox)selectedfirst).Location.X + (((System.Windows.Forms.PictureBox)selectedfirst).Width - ((System.Windows.Forms.PictureBox)selectedpic[i]).Width), ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.Y);
                        pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Height + 1);
                    }
                    if (selectedfirst is System.Windows.Forms.DataGridView)
                    {

                        pageGraphics.DrawRectangle(System.Drawing.Pens.White, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Height + 1);
                        ((System.Windows.Forms.PictureBox)selectedpic[i]).Location = new System.Drawing.Point(((System.Windows.Forms.DataGridView)selectedfirst).Location.X + (((System.Windows.Forms.DataGridView)selectedfirst).Width - ((System.Windows.Forms.PictureBox)selectedpic[i]).Width), ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.Y);
                        pageGraphics.DrawRectangle(System.Drawing.Pens.Black, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.Y - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Height + 1);
                    }
                }
            }
        }
    }
}
