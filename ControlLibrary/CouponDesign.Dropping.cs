/*
 * Builds new coupon design elements from a drag-and-drop onto the design surface, all inside one
 * handler, pagePanel_DragDrop. Depending on which list the drag came from, it creates Label,
 * PictureBox or DataGridView controls, positions them from the drop point, attaches the designer's
 * mouse, drag and key handlers and adds them to pagePanel. Each control is paired with a new
 * CouponDataRow in a CouponObjectData record; labels and tables go to Text_al, barcodes and
 * pictures to Pic_al. The shared selectedlabels list, the outlines drawn on pageGraphics and the
 * enabled state of the alignment and spacing tools are then updated to match the new selection.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DataAccess;
using BarcodeLib;
using System.Collections;
using System.Resources;

namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        /// <summary>
        /// Handles a drop on the design surface. Three flags choose the source list: draggingItem for
        /// special items in itemsListBox, draggingField for data fields in fieldsListView, draggingTable for tables in
        /// tablesListView. Each flag is tested on its own, so if more than one is set, more than one
        /// block runs in this order.
        /// </summary>
        private void pagePanel_DragDrop(object sender, DragEventArgs e)
        {
            // Only the draggingItem block gives y22 a value, and it resets it to 0 before its
            // loop. The field block uses its own y2 and the table block uses j, so drops from
            // different lists never share a stacking offset.
            int y22;

            // Every element created below takes Parent_GUID from designguid as it stands at the
            // moment of the drop, so all of them belong to the design that designguid names then.
            // Unlike draggingField, this flag is not cleared anywhere in this handler, so it keeps
            // its value until other code changes it.
            if (draggingItem)
            {
                // Runs over the selection as it was before this drop. With nothing selected the
                // loop does not run and nothing is erased. Each outline is painted over in white
                // at the element's current position and size, so an element moved or resized since
                // its outline was drawn is erased at its new bounds.
                for (int j = 0; j < selectedlabels.Count; j++)
                {// for the multi selaction

                    try
                    {
                        // Erases the old selection outline by drawing white 1 px outside the
                        // element. selectedlabels holds both Labels and DataGridViews, so a failed
                        // Label cast falls back to the DataGridView cast.
                        pageGraphics.DrawRectangle(Pens.White, (((Label)selectedlabels[j]).Location.X - 1),
                    (((Label)selectedlabels[j]).Location.Y - 1), ((Label)selectedlabels[j]).Width + 1, ((Label)selectedlabels[j]).Height + 1);
                    }
                    catch
                    {
                        // Reached only when the Label cast throws. An element that is neither a
                        // Label nor a DataGridView makes this cast throw as well, and since
                        // nothing catches it here the exception leaves the handler before any new
                        // element is created.
                        pageGraphics.DrawRectangle(Pens.White, (((DataGridView)selectedlabels[j]).Location.X - 1),
                    (((DataGridView)selectedlabels[j]).Location.Y - 1), ((DataGridView)selectedlabels[j]).Width + 1, ((DataGridView)selectedlabels[j]).Height + 1);
                    }
                }

                // The selection is rebuilt from the elements this drop creates.
                selectedlabels.Clear();
                // y22 is the vertical offset for the next dropped item. Each special field
                // advances it by its caption height plus 5, e.g. 23 + 5 = 28 with the default
                // label height.
                y22 = 0;
                // Each selected item is handled on its own, in SelectedItems order. The branch is
                // chosen by the item's m_FieldName, except for "EAN Barcode", which is compared on
                // the item's ToString() text. Every test before that one casts the item to
                // FieldItem, so an entry of any other type throws InvalidCastException before a
                // branch runs.
                for (int i = 0; i < itemsListBox.SelectedItems.Count; i++)
                {
                    // Special fields come as pairs: a value label whose record carries the field
                    // name, then a caption label showing the list item's text.
                    if (((FieldItem)(itemsListBox.SelectedItems[i])).m_FieldName == "CurrentUserCode")
                    {
                        // First of six special-field branches: CurrentUserCode, CurrentUser,
                        // PagesCount, PageNumber, PrintingTime and PrintingDate. They run the same
                        // steps and differ only in the FieldName stored on the value record, so a
                        // change to the layout, handlers or record defaults of one usually has to
                        // be copied into all six to keep the fields alike.
                        colorGroupBox.Visible = true;
                        k = 0;
                        // doyouwanttosave is set true by every branch that adds an element.
                        // Branches that add nothing, such as a picture whose file dialog is
                        // cancelled, leave it as it was.
                        doyouwanttosave = true;
                        // The value label is created without setting Text, so it keeps the Label
                        // default of an empty string, and the StrValue recorded for it below
                        // copies that empty text.
                        Label TextLabel = new Label();

                        // With AllowDrop on, the label can itself be a drop target. Drops on it go
                        // to Text_DragDrop and entering drags to text_DragOver, both attached
                        // below, and not to this handler.
                        TextLabel.AllowDrop = true;
                        TextLabel.BorderStyle = BorderStyle.FixedSingle;
                        pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                        panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                        panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                        Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                        pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                        panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                        panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                        Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);
                        // Turns the drop point from screen coordinates into pagePanel client
                        // coordinates. It subtracts the offsets of the form and of each nested
                        // container, plus the fixed 8 and 30. For example, e.X = 500 with leftRuler.X
                        // = 200, Location.X = 100 and the other offsets at 0 gives 500 - 308 =
                        // 192. y22 pushes each later item down so that items dropped together do
                        // not overlap.
                        TextLabel.Location = new Point(e.X - (leftRuler.Location.X + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                        // Every text label in this method gets these same seven handlers: drop,
                        // mouse down, up and move, drag enter, click and preview key down. A label
                        // added to pagePanel without them would be shown and saved in Text_al but
                        // would not respond through those handlers.
                        TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                        TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                        TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                        TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                        TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                        TextLabel.Click += new EventHandler(text_Click);
                        TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);

                        // BackColor and AutoSize are set after Location and the handlers. With
                        // AutoSize off, the label keeps the size it had when created, and that
                        // size is what the record below stores as W and H.
                        TextLabel.BackColor = Color.White;
                        TextLabel.AutoSize = false;


                        // CouponObjectData ties the control to its CouponDataRow, reached through
                        // CouD, which holds every setting this method records. The defaults below
                        // are the same for every label here: a border of 1 on all four sides with
                        // BorderColor 0 and BorderWidth 1, font Tahoma at FontSiza 8, TextAlign 4,
                        // ValueType 1, an empty ValueFormat and an empty Children list.
                        CouponObjectData obd = new CouponObjectData(TextLabel, new CouponDataRow());
                        // Each element gets a fresh GUID from Guid.NewGuid, so the two labels of a
                        // pair and all items dropped together have distinct ids, while Parent_GUID
                        // is the same designguid for all of them.
                        obd.CouD.GUID = Guid.NewGuid();
                        obd.CouD.Parent_GUID = designguid;
                        obd.CouD.BorderBottom = 1;
                        obd.CouD.BorderColor = 0;
                        obd.CouD.BorderLeft = 1;
                        obd.CouD.BorderRight = 1;
                        obd.CouD.BorderTop = 1;
                        obd.CouD.BorderWidth = 1;
                        obd.CouD.FieldName = "";
                        // Only the value label gets the special field name. The caption record
                        // below keeps FieldName "" and StrValue "", even though the caption shows
                        // text.
                        obd.CouD.FieldName = "CurrentUserCode";
                        obd.CouD.FontName = "Tahoma";
                        obd.CouD.FontSiza = 8;
                        // AutoSize is off, so the stored W and H are the label's default size
                        // until it is resized.
                        obd.CouD.H = TextLabel.Size.Height;
                        // StrValue copies the label's text, which is still empty at this point, so
                        // the value record stores an empty string here just as the caption record
                        // does.
                        obd.CouD.StrValue = TextLabel.Text;
                        obd.CouD.TextAlign = 4;
                        obd.CouD.Children = new ArrayList();
                        obd.CouD.ValueFormat = "";
                        obd.CouD.ValueType = 1;
                        obd.CouD.W = TextLabel.Size.Width;
                        // X and Y are pagePanel client coordinates, the converted drop point plus
                        // y22, so the record matches where the label appears on the panel.
                        obd.CouD.X = TextLabel.Location.X;
                        obd.CouD.Y = TextLabel.Location.Y;
                        obd.CouD.Type = 1;
                        // Clearing inside the loop means that after a multi-item drop only the
                        // last item's value and caption stay selected.
                        selectedlabels.Clear();
                        int selected = 1;
                        // Text_al receives the record and selectedlabels receives the control
                        // itself. Both lists still refer to the value label after TextLabel is
                        // reassigned to the caption below, which is how the value label stays
                        // reachable.
                        Text_al.Add(obd);
                        selectedlabels.Add(TextLabel);
                        // Only after this Add does the label have a parent and appear on
                        // pagePanel; until then it has a position and handlers but is not shown.
                        pagePanel.Controls.Add(TextLabel);
                        // pageGraphics is the drawing surface for outlines. The black rectangle marks the
                        // new label as selected.
                        pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);
                        // Second label of the pair, the caption. Its text is the list item's
                        // ToString(), the same text itemsListBox displays for the item.
                        colorGroupBox.Visible = true;
                        k = 0;
                        doyouwanttosave = true;
                        // TextLabel is reassigned here, so every step below works on the caption
                        // and not on the value label built above.
                        TextLabel = new Label();
                        TextLabel.Text = (itemsListBox.SelectedItems[i]).ToString();
                        TextLabel.AllowDrop = true;
                        TextLabel.BorderStyle = BorderStyle.FixedSingle;
                        pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                        panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                        panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                        Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                        pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                        panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                        panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                        Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);
                        // The selected == 0 branch would place the caption at the field's X + 5
                        // instead of to its right.
                        if (selected == 0)
                        {
                            TextLabel.Location = new Point(e.X - (leftRuler.Location.X - 5 + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                        }
                        else
                        {
                            // selected is set to 1 a few lines above, so this branch is the one
                            // taken. The caption goes right of the field: "- 5" inside the
                            // brackets adds 5, then Width + 5 is added. With the default label
                            // width of 100 the caption starts 110 px right of the field label.
                            TextLabel.Location = new Point(e.X - (leftRuler.Location.X - 5 + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X) + TextLabel.Width + 5, e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                        }


                        // The caption's outline is drawn before the label is added to pagePanel,
                        // at the size the label had when created; with the default width of 100
                        // the rectangle is 101 wide and starts 1 px left of the caption.
                        pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);
                        TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                        TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                        TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                        TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                        TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                        TextLabel.Click += new EventHandler(text_Click);
                        TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                        TextLabel.BackColor = Color.White;
                        TextLabel.AutoSize = false;
                        pagePanel.Controls.Add(TextLabel);

                        // obd is pointed at a new record for the caption. The value record already
                        // stored in Text_al is a separate object and is not changed by the
                        // settings below.
                        obd = new CouponObjectData(TextLabel, new CouponDataRow());
                        obd.CouD.GUID = Guid.NewGuid();
                        obd.CouD.Parent_GUID = designguid;
                        obd.CouD.BorderBottom = 1;
                        obd.CouD.BorderColor = 0;
                        obd.CouD.BorderLeft = 1;
                        obd.CouD.BorderRight = 1;
                        obd.CouD.BorderTop = 1;
                        obd.CouD.BorderWidth = 1;
                        obd.CouD.FieldName = "";
                        obd.CouD.FontName = "Tahoma";
                        obd.CouD.FontSiza = 8;
                        obd.CouD.H = TextLabel.Size.Height;
                        obd.CouD.StrValue = "";
                        obd.CouD.TextAlign = 4;
                        obd.CouD.Children = new ArrayList();
                        obd.CouD.ValueFormat = "";
                        obd.CouD.ValueType = 1;
                        obd.CouD.W = TextLabel.Size.Width;
                        obd.CouD.X = TextLabel.Location.X;
                        obd.CouD.Y = TextLabel.Location.Y;


                        // The caption's control was added to pagePanel before its record was
                        // built, the reverse of the value label's order; both orders give the same
                        // stored data because the record reads Size and Location from the label.
                        Text_al.Add(obd);
                        // Type is set after the record is added. The list holds the same object,
                        // so the stored record still gets Type 1.
                        obd.CouD.Type = 1;
                        // After this Add, selectedlabels holds exactly two entries: the value
                        // label and its caption.
                        selectedlabels.Add(TextLabel);
                        // Moves the next dropped item below this one, by the caption height plus a
                        // 5 px gap.
                        y22 = y22 + TextLabel.Height + 5;
                    }
                    else
                        if (((FieldItem)(itemsListBox.SelectedItems[i])).m_FieldName == "CurrentUser")
                        {
                            // Same pair of labels as the CurrentUserCode branch; only the value
                            // record's FieldName differs, set to CurrentUser.
                            colorGroupBox.Visible = true;
                            k = 0;
                            doyouwanttosave = true;
                            Label TextLabel = new Label();
                            TextLabel.AllowDrop = true;
                            TextLabel.BorderStyle = BorderStyle.FixedSingle;
                            pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                            panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                            panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                            Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                            pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                            panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                            panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                            Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                            // The value label sits at the converted drop point, shifted down by
                            // y22, so each earlier item in the same drop pushes it lower.
                            TextLabel.Location = new Point(e.X - (leftRuler.Location.X + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                            TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                            TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                            TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                            TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                            TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                            TextLabel.Click += new EventHandler(text_Click);
                            TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                            TextLabel.BackColor = Color.White;
                            TextLabel.AutoSize = false;

                            CouponObjectData obd = new CouponObjectData(TextLabel, new CouponDataRow());
                            obd.CouD.GUID = Guid.NewGuid();
                            obd.CouD.Parent_GUID = designguid;
                            obd.CouD.BorderBottom = 1;
                            obd.CouD.BorderColor = 0;
                            obd.CouD.BorderLeft = 1;
                            obd.CouD.BorderRight = 1;
                            obd.CouD.BorderTop = 1;
                            obd.CouD.BorderWidth = 1;
                            obd.CouD.FieldName = "";
                            obd.CouD.FieldName = "CurrentUser";
                            obd.CouD.FontName = "Tahoma";
                            obd.CouD.FontSiza = 8;
                            obd.CouD.H = TextLabel.Size.Height;
                            obd.CouD.StrValue = TextLabel.Text;
                            obd.CouD.TextAlign = 4;
                            obd.CouD.Children = new ArrayList();
                            obd.CouD.ValueFormat = "";
                            obd.CouD.ValueType = 1;
                            obd.CouD.W = TextLabel.Size.Width;
                            obd.CouD.X = TextLabel.Location.X;
                            obd.CouD.Y = TextLabel.Location.Y;
                            obd.CouD.Type = 1;
                            selectedlabels.Clear();
                            int selected = 1;
                            Text_al.Add(obd);
                            selectedlabels.Add(TextLabel);
                            pagePanel.Controls.Add(TextLabel);
                            pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);

                            colorGroupBox.Visible = true;
                            k = 0;
                            doyouwanttosave = true;
                            TextLabel = new Label();
                            TextLabel.Text = (itemsListBox.SelectedItems[i]).ToString();
                            TextLabel.AllowDrop = true;
                            TextLabel.BorderStyle = BorderStyle.FixedSingle;
                            pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                            panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                            panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                            Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                            pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                            panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                            panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                            Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);
                            if (selected == 0)
                            {
                                TextLabel.Location = new Point(e.X - (leftRuler.Location.X - 5 + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                            }
                            else
                            {
                                TextLabel.Location = new Point(e.X - (leftRuler.Location.X - 5 + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X) + TextLabel.Width + 5, e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                            }

                            pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);
                            TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                            TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                            TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                            TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                            TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                            TextLabel.Click += new EventHandler(text_Click);
                            TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                            TextLabel.BackColor = Color.White;
                            TextLabel.AutoSize = false;
                            pagePanel.Controls.Add(TextLabel);
                            obd = new CouponObjectData(TextLabel, new CouponDataRow());
                            obd.CouD.GUID = Guid.NewGuid();
                            obd.CouD.Parent_GUID = designguid;
                            obd.CouD.BorderBottom = 1;
                            obd.CouD.BorderColor = 0;
                            obd.CouD.BorderLeft = 1;
                            obd.CouD.BorderRight = 1;
                            obd.CouD.BorderTop = 1;
                            obd.CouD.BorderWidth = 1;
                            obd.CouD.FieldName = "";
                            obd.CouD.FontName = "Tahoma";
                            obd.CouD.FontSiza = 8;
                            obd.CouD.H = TextLabel.Size.Height;
                            obd.CouD.StrValue = "";
                            obd.CouD.TextAlign = 4;
                            obd.CouD.Children = new ArrayList();
                            obd.CouD.ValueFormat = "";
                            obd.CouD.ValueType = 1;
                            obd.CouD.W = TextLabel.Size.Width;
                            obd.CouD.X = TextLabel.Location.X;
                            obd.CouD.Y = TextLabel.Location.Y;


                            Text_al.Add(obd);
                            obd.CouD.Type = 1;
                            selectedlabels.Add(TextLabel);
                            y22 = y22 + TextLabel.Height + 5;
                        }
                        else
                            if (((FieldItem)(itemsListBox.SelectedItems[i])).m_FieldName == "PagesCount")
                            {
                                // PagesCount branch: the same pair again, with FieldName
                                // PagesCount on the value record and an empty FieldName on the
                                // caption record.
                                colorGroupBox.Visible = true;
                                k = 0;
                                doyouwanttosave = true;
                                Label TextLabel = new Label();
                                TextLabel.AllowDrop = true;
                                TextLabel.BorderStyle = BorderStyle.FixedSingle;
                                pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                                pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                                TextLabel.Location = new Point(e.X - (leftRuler.Location.X + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                                TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                                TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                                TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                                TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                                TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                                TextLabel.Click += new EventHandler(text_Click);
                                TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                                TextLabel.BackColor = Color.White;
                                TextLabel.AutoSize = false;

                                CouponObjectData obd = new CouponObjectData(TextLabel, new CouponDataRow());
                                obd.CouD.GUID = Guid.NewGuid();
                                obd.CouD.Parent_GUID = designguid;
                                obd.CouD.BorderBottom = 1;
                                obd.CouD.BorderColor = 0;
                                obd.CouD.BorderLeft = 1;
                                obd.CouD.BorderRight = 1;
                                obd.CouD.BorderTop = 1;
                                obd.CouD.BorderWidth = 1;
                                obd.CouD.FieldName = "";
                                obd.CouD.FieldName = "PagesCount";
                                obd.CouD.FontName = "Tahoma";
                                obd.CouD.FontSiza = 8;
                                obd.CouD.H = TextLabel.Size.Height;
                                obd.CouD.StrValue = TextLabel.Text;
                                obd.CouD.TextAlign = 4;
                                obd.CouD.Children = new ArrayList();
                                obd.CouD.ValueFormat = "";
                                obd.CouD.ValueType = 1;
                                obd.CouD.W = TextLabel.Size.Width;
                                obd.CouD.X = TextLabel.Location.X;
                                obd.CouD.Y = TextLabel.Location.Y;
                                obd.CouD.Type = 1;
                                selectedlabels.Clear();
                                int selected = 1;
                                Text_al.Add(obd);
                                selectedlabels.Add(TextLabel);
                                pagePanel.Controls.Add(TextLabel);
                                pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);

                                colorGroupBox.Visible = true;
                                k = 0;
                                doyouwanttosave = true;
                                TextLabel = new Label();
                                TextLabel.Text = (itemsListBox.SelectedItems[i]).ToString();
                                TextLabel.AllowDrop = true;
                                TextLabel.BorderStyle = BorderStyle.FixedSingle;
                                pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                                pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);
                                if (selected == 0)
                                {
                                    TextLabel.Location = new Point(e.X - (leftRuler.Location.X - 5 + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                                }
                                else
                                {
                                    TextLabel.Location = new Point(e.X - (leftRuler.Location.X - 5 + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X) + TextLabel.Width + 5, e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                                }


                                pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);
                                TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                                TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                                TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                                TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                                TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                                TextLabel.Click += new EventHandler(text_Click);
                                TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                                TextLabel.BackColor = Color.White;
                                TextLabel.AutoSize = false;
                                pagePanel.Controls.Add(TextLabel);
                                obd = new CouponObjectData(TextLabel, new CouponDataRow());
                                obd.CouD.GUID = Guid.NewGuid();
                                obd.CouD.Parent_GUID = designguid;
                                obd.CouD.BorderBottom = 1;
                                obd.CouD.BorderColor = 0;
                                obd.CouD.BorderLeft = 1;
                                obd.CouD.BorderRight = 1;
                                obd.CouD.BorderTop = 1;
                                obd.CouD.BorderWidth = 1;
                                obd.CouD.FieldName = "";
                                obd.CouD.FontName = "Tahoma";
                                obd.CouD.FontSiza = 8;
                                obd.CouD.H = TextLabel.Size.Height;
                                obd.CouD.StrValue = "";
                                obd.CouD.TextAlign = 4;
                                obd.CouD.Children = new ArrayList();
                                obd.CouD.ValueFormat = "";
                                obd.CouD.ValueType = 1;
                                obd.CouD.W = TextLabel.Size.Width;
                                obd.CouD.X = TextLabel.Location.X;
                                obd.CouD.Y = TextLabel.Location.Y;


                                Text_al.Add(obd);
                                obd.CouD.Type = 1;
                                selectedlabels.Add(TextLabel);
                                y22 = y22 + TextLabel.Height + 5;
                            }
                            else
                                if (((FieldItem)(itemsListBox.SelectedItems[i])).m_FieldName == "PageNumber")
                                {
                                    // PageNumber branch, identical in steps to the branches above;
                                    // the value record's FieldName is PageNumber.
                                    colorGroupBox.Visible = true;
                                    k = 0;
                                    doyouwanttosave = true;
                                    Label TextLabel = new Label();
                                    TextLabel.AllowDrop = true;
                                    TextLabel.BorderStyle = BorderStyle.FixedSingle;
                                    pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                    panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                    panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                    Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                                    pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                    panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                    panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                    Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                                    TextLabel.Location = new Point(e.X - (leftRuler.Location.X + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                                    TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                                    TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                                    TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                                    TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                                    TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                                    TextLabel.Click += new EventHandler(text_Click);
                                    TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                                    TextLabel.BackColor = Color.White;
                                    TextLabel.AutoSize = false;

                                    CouponObjectData obd = new CouponObjectData(TextLabel, new CouponDataRow());
                                    obd.CouD.GUID = Guid.NewGuid();
                                    obd.CouD.Parent_GUID = designguid;
                                    obd.CouD.BorderBottom = 1;
                                    obd.CouD.BorderColor = 0;
                                    obd.CouD.BorderLeft = 1;
                                    obd.CouD.BorderRight = 1;
                                    obd.CouD.BorderTop = 1;
                                    obd.CouD.BorderWidth = 1;
                                    obd.CouD.FieldName = "";
                                    obd.CouD.FieldName = "PageNumber";
                                    obd.CouD.FontName = "Tahoma";
                                    obd.CouD.FontSiza = 8;
                                    obd.CouD.H = TextLabel.Size.Height;
                                    obd.CouD.StrValue = TextLabel.Text;
                                    obd.CouD.TextAlign = 4;
                                    obd.CouD.Children = new ArrayList();
                                    obd.CouD.ValueFormat = "";
                                    obd.CouD.ValueType = 1;
                                    obd.CouD.W = TextLabel.Size.Width;
                                    obd.CouD.X = TextLabel.Location.X;
                                    obd.CouD.Y = TextLabel.Location.Y;
                                    obd.CouD.Type = 1;
                                    selectedlabels.Clear();
                                    int selected = 1;
                                    Text_al.Add(obd);
                                    selectedlabels.Add(TextLabel);
                                    pagePanel.Controls.Add(TextLabel);
                                    pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);

                                    colorGroupBox.Visible = true;
                                    k = 0;
                                    doyouwanttosave = true;
                                    TextLabel = new Label();
                                    TextLabel.Text = (itemsListBox.SelectedItems[i]).ToString();
                                    TextLabel.AllowDrop = true;
                                    TextLabel.BorderStyle = BorderStyle.FixedSingle;
                                    pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                    panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                    panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                    Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                                    pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                    panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                    panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                    Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);
                                    if (selected == 0)
                                    {
                                        TextLabel.Location = new Point(e.X - (leftRuler.Location.X - 5 + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                                    }
                                    else
                                    {
                                        TextLabel.Location = new Point(e.X - (leftRuler.Location.X - 5 + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X) + TextLabel.Width + 5, e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                                    }


                                    pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);
                                    TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                                    TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                                    TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                                    TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                                    TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                                    TextLabel.Click += new EventHandler(text_Click);
                                    TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                                    TextLabel.BackColor = Color.White;
                                    TextLabel.AutoSize = false;
                                    pagePanel.Controls.Add(TextLabel);
                                    obd = new CouponObjectData(TextLabel, new CouponDataRow());
                                    obd.CouD.GUID = Guid.NewGuid();
                                    obd.CouD.Parent_GUID = designguid;
                                    obd.CouD.BorderBottom = 1;
                                    obd.CouD.BorderColor = 0;
                                    obd.CouD.BorderLeft = 1;
                                    obd.CouD.BorderRight = 1;
                                    obd.CouD.BorderTop = 1;
                                    obd.CouD.BorderWidth = 1;
                                    obd.CouD.FieldName = "";
                                    obd.CouD.FontName = "Tahoma";
                                    obd.CouD.FontSiza = 8;
                                    obd.CouD.H = TextLabel.Size.Height;
                                    obd.CouD.StrValue = "";
                                    obd.CouD.TextAlign = 4;
                                    obd.CouD.Children = new ArrayList();
                                    obd.CouD.ValueFormat = "";
                                    obd.CouD.ValueType = 1;
                                    obd.CouD.W = TextLabel.Size.Width;
                                    obd.CouD.X = TextLabel.Location.X;
                                    obd.CouD.Y = TextLabel.Location.Y;


                                    Text_al.Add(obd);
                                    obd.CouD.Type = 1;
                                    selectedlabels.Add(TextLabel);
                                    y22 = y22 + TextLabel.Height + 5;
                                }
                                else
                                    if (((FieldItem)(itemsListBox.SelectedItems[i])).m_FieldName == "PrintingTime")
                                    {
                                        // PrintingTime branch, identical in steps; the value
                                        // record's FieldName is PrintingTime.
                                        colorGroupBox.Visible = true;
                                        k = 0;
                                        doyouwanttosave = true;
                                        Label TextLabel = new Label();
                                        TextLabel.AllowDrop = true;
                                        TextLabel.BorderStyle = BorderStyle.FixedSingle;
                                        pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                        panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                        panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                        Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                                        pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                        panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                        panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                        Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                                        TextLabel.Location = new Point(e.X - (leftRuler.Location.X + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                                        TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                                        TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                                        TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                                        TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                                        TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                                        TextLabel.Click += new EventHandler(text_Click);
                                        TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                                        TextLabel.BackColor = Color.White;
                                        TextLabel.AutoSize = false;

                                        CouponObjectData obd = new CouponObjectData(TextLabel, new CouponDataRow());
                                        obd.CouD.GUID = Guid.NewGuid();
                                        obd.CouD.Parent_GUID = designguid;
                                        obd.CouD.BorderBottom = 1;
                                        obd.CouD.BorderColor = 0;
                                        obd.CouD.BorderLeft = 1;
                                        obd.CouD.BorderRight = 1;
                                        obd.CouD.BorderTop = 1;
                                        obd.CouD.BorderWidth = 1;
                                        obd.CouD.FieldName = "";
                                        obd.CouD.FieldName = "PrintingTime";
                                        obd.CouD.FontName = "Tahoma";
                                        obd.CouD.FontSiza = 8;
                                        obd.CouD.H = TextLabel.Size.Height;
                                        obd.CouD.StrValue = TextLabel.Text;
                                        obd.CouD.TextAlign = 4;
                                        obd.CouD.Children = new ArrayList();
                                        obd.CouD.ValueFormat = "";
                                        obd.CouD.ValueType = 1;
                                        obd.CouD.W = TextLabel.Size.Width;
                                        obd.CouD.X = TextLabel.Location.X;
                                        obd.CouD.Y = TextLabel.Location.Y;
                                        obd.CouD.Type = 1;
                                        selectedlabels.Clear();
                                        int selected = 1;
                                        Text_al.Add(obd);
                                        selectedlabels.Add(TextLabel);
                                        pagePanel.Controls.Add(TextLabel);
                                        pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);

                                        colorGroupBox.Visible = true;
                                        k = 0;
                                        doyouwanttosave = true;
                                        TextLabel = new Label();
                                        TextLabel.Text = (itemsListBox.SelectedItems[i]).ToString();
                                        TextLabel.AllowDrop = true;
                                        TextLabel.BorderStyle = BorderStyle.FixedSingle;
                                        pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                        panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                        panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                        Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                                        pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                        panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                        panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                        Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);
                                        if (selected == 0)
                                        {
                                            TextLabel.Location = new Point(e.X - (leftRuler.Location.X - 5 + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                                        }
                                        else
                                        {
                                            TextLabel.Location = new Point(e.X - (leftRuler.Location.X - 5 + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X) + TextLabel.Width + 5, e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                                        }


                                        pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);
                                        TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                                        TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                                        TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                                        TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                                        TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                                        TextLabel.Click += new EventHandler(text_Click);
                                        TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                                        TextLabel.BackColor = Color.White;
                                        TextLabel.AutoSize = false;
                                        pagePanel.Controls.Add(TextLabel);
                                        obd = new CouponObjectData(TextLabel, new CouponDataRow());
                                        obd.CouD.GUID = Guid.NewGuid();
                                        obd.CouD.Parent_GUID = designguid;
                                        obd.CouD.BorderBottom = 1;
                                        obd.CouD.BorderColor = 0;
                                        obd.CouD.BorderLeft = 1;
                                        obd.CouD.BorderRight = 1;
                                        obd.CouD.BorderTop = 1;
                                        obd.CouD.BorderWidth = 1;
                                        obd.CouD.FieldName = "";
                                        obd.CouD.FontName = "Tahoma";
                                        obd.CouD.FontSiza = 8;
                                        obd.CouD.H = TextLabel.Size.Height;
                                        obd.CouD.StrValue = "";
                                        obd.CouD.TextAlign = 4;
                                        obd.CouD.Children = new ArrayList();
                                        obd.CouD.ValueFormat = "";
                                        obd.CouD.ValueType = 1;
                                        obd.CouD.W = TextLabel.Size.Width;
                                        obd.CouD.X = TextLabel.Location.X;
                                        obd.CouD.Y = TextLabel.Location.Y;


                                        Text_al.Add(obd);
                                        obd.CouD.Type = 1;
                                        selectedlabels.Add(TextLabel);
                                        y22 = y22 + TextLabel.Height + 5;
                                    }
                                    else
                                        if (((FieldItem)(itemsListBox.SelectedItems[i])).m_FieldName == "PrintingDate")
                                        {
                                            // PrintingDate branch, the last of the six special
                                            // fields; the value record's FieldName is
                                            // PrintingDate.
                                            colorGroupBox.Visible = true;
                                            k = 0;
                                            doyouwanttosave = true;
                                            Label TextLabel = new Label();
                                            TextLabel.AllowDrop = true;
                                            TextLabel.BorderStyle = BorderStyle.FixedSingle;
                                            pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                            panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                            panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                            Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                                            pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                            panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                            panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                            Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                                            TextLabel.Location = new Point(e.X - (leftRuler.Location.X + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                                            TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                                            TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                                            TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                                            TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                                            TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                                            TextLabel.Click += new EventHandler(text_Click);
                                            TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                                            TextLabel.BackColor = Color.White;
                                            TextLabel.AutoSize = false;

                                            CouponObjectData obd = new CouponObjectData(TextLabel, new CouponDataRow());
                                            obd.CouD.GUID = Guid.NewGuid();
                                            obd.CouD.Parent_GUID = designguid;
                                            obd.CouD.BorderBottom = 1;
                                            obd.CouD.BorderColor = 0;
                                            obd.CouD.BorderLeft = 1;
                                            obd.CouD.BorderRight = 1;
                                            obd.CouD.BorderTop = 1;
                                            obd.CouD.BorderWidth = 1;
                                            obd.CouD.FieldName = "";
                                            obd.CouD.FieldName = "PrintingDate";
                                            obd.CouD.FontName = "Tahoma";
                                            obd.CouD.FontSiza = 8;
                                            obd.CouD.H = TextLabel.Size.Height;
                                            obd.CouD.StrValue = TextLabel.Text;
                                            obd.CouD.TextAlign = 4;
                                            obd.CouD.Children = new ArrayList();
                                            obd.CouD.ValueFormat = "";
                                            obd.CouD.ValueType = 1;
                                            obd.CouD.W = TextLabel.Size.Width;
                                            obd.CouD.X = TextLabel.Location.X;
                                            obd.CouD.Y = TextLabel.Location.Y;
                                            obd.CouD.Type = 1;
                                            selectedlabels.Clear();
                                            int selected = 1;
                                            Text_al.Add(obd);
                                            selectedlabels.Add(TextLabel);
                                            pagePanel.Controls.Add(TextLabel);
                                            pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);

                                            colorGroupBox.Visible = true;
                                            k = 0;
                                            doyouwanttosave = true;
                                            TextLabel = new Label();
                                            TextLabel.Text = (itemsListBox.SelectedItems[i]).ToString();
                                            TextLabel.AllowDrop = true;
                                            TextLabel.BorderStyle = BorderStyle.FixedSingle;
                                            pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                            panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                            panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                            Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                                            pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                            panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                            panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                            Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);
                                            if (selected == 0)
                                            {
                                                TextLabel.Location = new Point(e.X - (leftRuler.Location.X - 5 + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                                            }
                                            else
                                            {
                                                TextLabel.Location = new Point(e.X - (leftRuler.Location.X - 5 + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X) + TextLabel.Width + 5, e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                                            }


                                            pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);
                                            TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                                            TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                                            TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                                            TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                                            TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                                            TextLabel.Click += new EventHandler(text_Click);
                                            TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                                            TextLabel.BackColor = Color.White;
                                            TextLabel.AutoSize = false;
                                            pagePanel.Controls.Add(TextLabel);
                                            obd = new CouponObjectData(TextLabel, new CouponDataRow());
                                            obd.CouD.GUID = Guid.NewGuid();
                                            obd.CouD.Parent_GUID = designguid;
                                            obd.CouD.BorderBottom = 1;
                                            obd.CouD.BorderColor = 0;
                                            obd.CouD.BorderLeft = 1;
                                            obd.CouD.BorderRight = 1;
                                            obd.CouD.BorderTop = 1;
                                            obd.CouD.BorderWidth = 1;
                                            obd.CouD.FieldName = "";
                                            obd.CouD.FontName = "Tahoma";
                                            obd.CouD.FontSiza = 8;
                                            obd.CouD.H = TextLabel.Size.Height;
                                            obd.CouD.StrValue = "";
                                            obd.CouD.TextAlign = 4;
                                            obd.CouD.Children = new ArrayList();
                                            obd.CouD.ValueFormat = "";
                                            obd.CouD.ValueType = 1;
                                            obd.CouD.W = TextLabel.Size.Width;
                                            obd.CouD.X = TextLabel.Location.X;
                                            obd.CouD.Y = TextLabel.Location.Y;


                                            Text_al.Add(obd);
                                            obd.CouD.Type = 1;
                                            selectedlabels.Add(TextLabel);
                                            y22 = y22 + TextLabel.Height + 5;
                                        }
                                        else
                                            if (((FieldItem)(itemsListBox.SelectedItems[i])).m_FieldName == "Text")
                                            {// P2-1 ادرا صم الحقل النصي
                                                // Free text creates a single label and no caption.
                                                // Its record has an empty FieldName and StrValue
                                                // with Type 1, so nothing in the record ties it to a
                                                // data field.
                                                colorGroupBox.Visible = true;
                                                k = 0;
                                                doyouwanttosave = true;
                                                Label TextLabel = new Label();
                                                TextLabel.Text = "";
                                                TextLabel.AllowDrop = true;
                                                TextLabel.BorderStyle = BorderStyle.FixedSingle;
                                                pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                                panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                                panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                                Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                                                pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                                                panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                                                panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                                                Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                                                TextLabel.Location = new Point(e.X - (leftRuler.Location.X + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y22);
                                                // The outline is drawn before the handlers are
                                                // attached and before AutoSize is changed, using the
                                                // size the label had when created.
                                                pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);
                                                TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                                                TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                                                TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                                                TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                                                TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                                                TextLabel.Click += new EventHandler(text_Click);
                                                TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                                                TextLabel.BackColor = Color.White;
                                                TextLabel.AutoSize = false;
                                                // Only free text sets the Label's own alignment;
                                                // TextAlign 4 in the record is shared by all
                                                // branches.
                                                TextLabel.TextAlign = ContentAlignment.MiddleCenter;
                                                // This is the only label branch that adds the
                                                // control to pagePanel before building its record;
                                                // the record reads Size and Location from the label,
                                                // which the Add does not change.
                                                pagePanel.Controls.Add(TextLabel);


                                                CouponObjectData obd = new CouponObjectData(TextLabel, new CouponDataRow());
                                                obd.CouD.GUID = Guid.NewGuid();
                                                obd.CouD.Parent_GUID = designguid;
                                                obd.CouD.BorderBottom = 1;
                                                obd.CouD.BorderColor = 0;
                                                obd.CouD.BorderLeft = 1;
                                                obd.CouD.BorderRight = 1;
                                                obd.CouD.BorderTop = 1;
                                                obd.CouD.BorderWidth = 1;
                                                obd.CouD.FieldName = "";
                                                obd.CouD.FontName = "Tahoma";
                                                obd.CouD.FontSiza = 8;
                                                obd.CouD.H = TextLabel.Size.Height;
                                                obd.CouD.StrValue = "";
                                                obd.CouD.TextAlign = 4;
                                                obd.CouD.Children = new ArrayList();
                                                obd.CouD.ValueFormat = "";
                                                obd.CouD.ValueType = 1;
                                                obd.CouD.W = TextLabel.Size.Width;
                                                obd.CouD.X = TextLabel.Location.X;
                                                obd.CouD.Y = TextLabel.Location.Y;


                                                Text_al.Add(obd);
                                                obd.CouD.Type = 1;
                                                // The selection becomes just this text label.
                                                selectedlabels.Clear();
                                                selectedlabels.Add(TextLabel);
                                                // y22 still advances after a text label, by its own
                                                // height plus 5, so a following item in the same
                                                // drop starts below it.
                                                y22 = y22 + TextLabel.Height + 5;

                                            }
                                            else if ((itemsListBox.SelectedItems[i]).ToString() == "EAN Barcode")
                                            {
                                                // The barcode branch is matched on the display text
                                                // "EAN Barcode", not on m_FieldName, so it depends
                                                // on what the item's ToString returns. Barcodes
                                                // ignore both the drop point and y22, and this
                                                // branch does not advance y22.
                                                try
                                                {
                                                    // Resets the barcode property controls first,
                                                    // because readBarcodePropFromInterface below reads
                                                    // the record's barcode settings back from them.
                                                    selectedpic.Clear();
                                                    // selectedpic is cleared, but the new PictureBox is
                                                    // never added to it, so after this branch
                                                    // selectedpic is empty and selectedlabels is left as
                                                    // the previous item left it.
                                                    BarcodeProp_SetDefault();
                                                    colorGroupBox.Visible = true;
                                                    doyouwanttosave = true;
                                                    // The PictureBox gets the picture handlers
                                                    // Pic_MouseDown, Pic_MouseMove, pic_Mouseup and
                                                    // pic_Click rather than the label ones. AllowDrop is
                                                    // on, but no DragDrop or DragEnter handler is
                                                    // attached to it here.
                                                    PictureBox PICU = new PictureBox();
                                                    PICU.BorderStyle = BorderStyle.FixedSingle;
                                                    PICU.AllowDrop = true;
                                                    PICU.SizeMode = PictureBoxSizeMode.StretchImage;
                                                    // Barcodes and pictures always start at (20, 20),
                                                    // not at the drop point.
                                                    PICU.Location = new Point(20, 20);
                                                    // A blank 100x50 bitmap fills the box until
                                                    // GetBarcodeImage replaces it. The box is 150x50 and
                                                    // the image is stretched to fit.
                                                    Image bm = new Bitmap(100, 50);
                                                    PICU.Image = bm;
                                                    PICU.Size = new Size(150, 50);
                                                    PICU.MouseDown += new MouseEventHandler(Pic_MouseDown);
                                                    PICU.MouseMove += new MouseEventHandler(Pic_MouseMove);
                                                    PICU.MouseUp += new MouseEventHandler(pic_Mouseup);
                                                    PICU.MouseClick += new MouseEventHandler(pic_Click);
                                                    pagePanel.Controls.Add(PICU);
                                                    // Every barcode and picture starts at (20, 20), and
                                                    // a control newly added to a Controls collection
                                                    // sits at the back, so BringToFront is what makes a
                                                    // new barcode show above anything already covering
                                                    // that spot.
                                                    PICU.BringToFront();

                                                    CouponObjectData obp11 = new CouponObjectData(PICU, new CouponDataRow());
                                                    obp11.CouD.GUID = Guid.NewGuid();
                                                    obp11.CouD.Parent_GUID = designguid;
                                                    // Barcode records get 0 on every border side and
                                                    // BorderWidth 0, whereas labels and file pictures
                                                    // get 1. The PictureBox still shows a FixedSingle
                                                    // border on screen.
                                                    obp11.CouD.BorderBottom = 0;
                                                    obp11.CouD.BorderColor = 0;
                                                    obp11.CouD.BorderLeft = 0;
                                                    obp11.CouD.BorderRight = 0;
                                                    obp11.CouD.BorderTop = 0;
                                                    obp11.CouD.BorderWidth = 0;
                                                    obp11.CouD.FieldName = "";
                                                    obp11.CouD.FontName = "Tahoma";
                                                    obp11.CouD.FontSiza = 8;
                                                    obp11.CouD.H = PICU.Size.Height;
                                                    // Holds whatever FileName openFileDialog1 currently
                                                    // has. For a barcode, no dialog is shown in this
                                                    // branch.
                                                    obp11.CouD.StrValue = openFileDialog1.FileName;
                                                    obp11.CouD.TextAlign = 4;
                                                    // Type values used in this method: 1 is a text
                                                    // label, 2 a picture, 3 a data field value (unless
                                                    // the field item supplies its own), 6 a table and 8
                                                    // a barcode.
                                                    obp11.CouD.Type = 8;
                                                    obp11.CouD.ValueFormat = "";
                                                    // ValueType is 0 for barcodes and pictures and 1 for
                                                    // every label and table created in this method.
                                                    obp11.CouD.ValueType = 0;
                                                    obp11.CouD.W = PICU.Size.Width;
                                                    obp11.CouD.X = PICU.Location.X;
                                                    obp11.CouD.Y = PICU.Location.Y;
                                                    // Must run before GetBarcodeImage, which draws from
                                                    // the record's barcode settings.
                                                    readBarcodePropFromInterface(ref obp11.CouD);

                                                    Image currentBarcode = GetBarcodeImage(obp11.CouD);
                                                    // Replacing the Image does not change the 150x50
                                                    // box; with StretchImage the barcode is scaled to
                                                    // fill it whatever size GetBarcodeImage returns.
                                                    PICU.Image = currentBarcode;

                                                    // Barcodes go into Pic_al, not Text_al, and are not
                                                    // added to selectedlabels.
                                                    Pic_al.Add(obp11);
                                                }
                                                catch (Exception ee)
                                                {

                                                    // A failure anywhere in building the barcode is
                                                    // shown as a message. Any control already added to
                                                    // pagePanel stays there without a record.
                                                    MessageBox.Show(ee.Message);
                                                }
                                                // Alignment and spacing tools need at least two
                                                // selected labels or tables and no selected picture.
                                                if (selectedlabels.Count > 1 && selectedpic.Count == 0)
                                                {
                                                    // The fifteen alignment, sizing and spacing tools
                                                    // are switched as a group. The same enable and
                                                    // disable lists appear after each picture branch,
                                                    // after each data field and at the end of each
                                                    // block, so a tool added to one list has to be added
                                                    // to every copy.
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
                                                    // Disabled for a selection of zero or one labels or
                                                    // tables, or whenever any picture is selected; for
                                                    // example one text label and no picture leaves all
                                                    // fifteen off.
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
                                            else if (((FieldItem)(itemsListBox.SelectedItems[i])).m_FieldName == "Barcode")
                                            {
                                                // Data-bound barcode, matched on m_FieldName
                                                // "Barcode". The steps are the same as the EAN
                                                // branch; only the starting box differs, and its
                                                // record also leaves FieldName empty.
                                                try
                                                {
                                                    selectedpic.Clear();
                                                    BarcodeProp_SetDefault();
                                                    colorGroupBox.Visible = true;
                                                    doyouwanttosave = true;
                                                    PictureBox PICU = new PictureBox();
                                                    PICU.BorderStyle = BorderStyle.FixedSingle;
                                                    PICU.AllowDrop = true;
                                                    PICU.SizeMode = PictureBoxSizeMode.StretchImage;
                                                    PICU.Location = new Point(20, 20);
                                                    // The data-bound barcode starts as a 120x30 box with
                                                    // a matching blank bitmap.
                                                    Image bm = new Bitmap(120, 30);
                                                    PICU.Image = bm;
                                                    PICU.Size = new Size(120, 30);
                                                    PICU.MouseDown += new MouseEventHandler(Pic_MouseDown);
                                                    PICU.MouseMove += new MouseEventHandler(Pic_MouseMove);
                                                    PICU.MouseUp += new MouseEventHandler(pic_Mouseup);
                                                    PICU.MouseClick += new MouseEventHandler(pic_Click);
                                                    pagePanel.Controls.Add(PICU);
                                                    PICU.BringToFront();

                                                    CouponObjectData obp11 = new CouponObjectData(PICU, new CouponDataRow());
                                                    obp11.CouD.GUID = Guid.NewGuid();
                                                    obp11.CouD.Parent_GUID = designguid;
                                                    obp11.CouD.BorderBottom = 0;
                                                    obp11.CouD.BorderColor = 0;
                                                    obp11.CouD.BorderLeft = 0;
                                                    obp11.CouD.BorderRight = 0;
                                                    obp11.CouD.BorderTop = 0;
                                                    obp11.CouD.BorderWidth = 0;
                                                    obp11.CouD.FieldName = "";
                                                    obp11.CouD.FontName = "Tahoma";
                                                    obp11.CouD.FontSiza = 8;
                                                    obp11.CouD.H = PICU.Size.Height;
                                                    obp11.CouD.StrValue = openFileDialog1.FileName;
                                                    obp11.CouD.TextAlign = 4;
                                                    // Type 8 is the same value the EAN barcode stores,
                                                    // so apart from its size the stored record does not
                                                    // show which of the two barcode items created it.
                                                    obp11.CouD.Type = 8;
                                                    obp11.CouD.ValueFormat = "";
                                                    obp11.CouD.ValueType = 0;
                                                    obp11.CouD.W = PICU.Size.Width;
                                                    obp11.CouD.X = PICU.Location.X;
                                                    obp11.CouD.Y = PICU.Location.Y;
                                                    // The row is passed by ref, which the language
                                                    // allows only for a field or variable, so CouD is a
                                                    // field of CouponObjectData and the method writes
                                                    // straight into this record's row.
                                                    readBarcodePropFromInterface(ref obp11.CouD);


                                                    Image currentBarcode = GetBarcodeImage(obp11.CouD);
                                                    PICU.Image = currentBarcode;
                                                    Pic_al.Add(obp11);
                                                }
                                                catch (Exception ee)
                                                {

                                                    MessageBox.Show(ee.Message);
                                                }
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
                                            else
                                            {
                                                try
                                                {

                                                    // Any other item loads a picture from disk.
                                                    // Cancelling the dialog adds nothing but still
                                                    // refreshes the tool states.
                                                    if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                                    {
                                                        // Runs only when the user confirms a file. Each such
                                                        // item opens its own dialog, so a drop of several
                                                        // picture items shows the dialog once per item.
                                                        colorGroupBox.Visible = true;
                                                        doyouwanttosave = true;

                                                        // The control is named after the last path segment,
                                                        // e.g. "C:\img\logo.png" gives "logo.png".
                                                        string[] list = openFileDialog1.FileName.Split('\\');
                                                        PictureBox PICU = new PictureBox();
                                                        PICU.BorderStyle = BorderStyle.FixedSingle;

                                                        // With no backslash in the path, Split returns a
                                                        // single element and the whole FileName becomes the
                                                        // control's name.
                                                        PICU.Name = list[list.Length - 1];
                                                        PICU.AllowDrop = true;
                                                        PICU.SizeMode = PictureBoxSizeMode.StretchImage;
                                                        PICU.Location = new Point(20, 20);
                                                        // The file is read fully into memory and the bitmap
                                                        // is built from those bytes, so the file is closed
                                                        // right after. The same bytes are stored in the
                                                        // record's image.
                                                        System.IO.FileStream br = new FileStream(openFileDialog1.FileName, FileMode.Open, FileAccess.Read);
                                                        byte[] imgdata;
                                                        imgdata = new byte[br.Length];
                                                        // A file larger than int.MaxValue bytes makes
                                                        // Convert.ToInt32 throw. That is caught below and
                                                        // shown as a message.
                                                        br.Read(imgdata, 0, Convert.ToInt32(br.Length));
                                                        br.Close();
                                                        // The Bitmap reads from a MemoryStream over the
                                                        // copied bytes, so it does not depend on the file
                                                        // from here on. A file that is not a valid image
                                                        // makes this constructor throw; the catch below
                                                        // shows the message and no PictureBox is added.
                                                        Image bm = new Bitmap(new MemoryStream(imgdata));
                                                        PICU.Image = bm;
                                                        // Loaded pictures always start at 150x150 whatever
                                                        // the image's own size; StretchImage scales to that
                                                        // box, so a 300x100 image is shown squeezed to
                                                        // 150x150.
                                                        PICU.Size = new Size(150, 150);
                                                        PICU.MouseDown += new MouseEventHandler(Pic_MouseDown);
                                                        PICU.MouseMove += new MouseEventHandler(Pic_MouseMove);
                                                        PICU.MouseUp += new MouseEventHandler(pic_Mouseup);
                                                        PICU.MouseClick += new MouseEventHandler(pic_Click);
                                                        pagePanel.Controls.Add(PICU);
                                                        PICU.BringToFront();
                                                        // The picture's record goes into Pic_al, the same
                                                        // list as barcodes, and is told apart from them by
                                                        // Type 2.
                                                        CouponObjectData obp = new CouponObjectData(PICU, new CouponDataRow());
                                                        obp.CouD.GUID = Guid.NewGuid();
                                                        obp.CouD.Parent_GUID = designguid;
                                                        // File pictures get a border of 1 on all sides, like
                                                        // labels and unlike barcodes.
                                                        obp.CouD.BorderBottom = 1;
                                                        obp.CouD.BorderColor = 0;
                                                        obp.CouD.BorderLeft = 1;
                                                        obp.CouD.BorderRight = 1;
                                                        obp.CouD.BorderTop = 1;
                                                        obp.CouD.BorderWidth = 1;
                                                        obp.CouD.FieldName = "";
                                                        obp.CouD.FontName = "Tahoma";
                                                        obp.CouD.FontSiza = 8;
                                                        obp.CouD.H = PICU.Size.Height;
                                                        // StrValue keeps the full path chosen in the dialog,
                                                        // while the control's Name keeps only the last
                                                        // segment.
                                                        obp.CouD.StrValue = openFileDialog1.FileName;
                                                        obp.CouD.TextAlign = 4;
                                                        obp.CouD.Type = 2;
                                                        obp.CouD.ValueFormat = "";
                                                        obp.CouD.ValueType = 0;
                                                        obp.CouD.W = PICU.Size.Width;
                                                        obp.CouD.X = PICU.Location.X;
                                                        obp.CouD.Y = PICU.Location.Y;
                                                        // image holds the same bytes the Bitmap was built
                                                        // from, so the record carries the picture's content
                                                        // as well as its path.
                                                        obp.CouD.image = imgdata;
                                                        Pic_al.Add(obp);
                                                    }
                                                }
                                                catch (Exception ee)
                                                {

                                                    MessageBox.Show(ee.Message);
                                                }
                                                // Picture branches leave selectedlabels as the
                                                // previous item left it, so the tool state here
                                                // reflects that earlier item rather than the
                                                // picture.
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

                }
                // Final tool state after all itemsListBox items, based on the selection left by the
                // last item.
                if (selectedlabels.Count > 1 && selectedpic.Count == 0)
                {
                    // Worked cases: a lone CurrentUser drop leaves two labels selected, so the
                    // tools switch on; a lone Text drop leaves one, so they stay off; a special
                    // field followed by a barcode still leaves two labels and an empty
                    // selectedpic, so they switch on.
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
                    // Also reached when every selected item was a picture whose dialog was
                    // cancelled, since selectedlabels was cleared before the loop and stays empty.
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
            // Taken for fields dragged from fieldsListView. savedes picks one of two layouts for
            // each field: a bound "(Value)" label with an optional caption, or a label named from
            // the Avfield list with a caption beside it.
            if (draggingField)
            {
                // y2 is the vertical stacking offset for data fields, the same as y22 above.
                int y2 = 0;
                // Same outline erase pass as the item block, over the selection as it stood before
                // this drop, with the same fallback from Label to DataGridView.
                for (int i2 = 0; i2 < selectedlabels.Count; i2++)
                {// for the multi selaction

                    try
                    {
                        pageGraphics.DrawRectangle(Pens.White, (((Label)selectedlabels[i2]).Location.X - 1),
                    (((Label)selectedlabels[i2]).Location.Y - 1), ((Label)selectedlabels[i2]).Width + 1, ((Label)selectedlabels[i2]).Height + 1);
                    }
                    catch
                    {
                        pageGraphics.DrawRectangle(Pens.White, (((DataGridView)selectedlabels[i2]).Location.X - 1),
                    (((DataGridView)selectedlabels[i2]).Location.Y - 1), ((DataGridView)selectedlabels[i2]).Width + 1, ((DataGridView)selectedlabels[i2]).Height + 1);
                    }
                }

                selectedlabels.Clear();
                // Clears the flag so a later drop does not repeat this block unless the drag sets
                // it again.
                draggingField = false;
                // Fields are processed in SelectedItems order, and y2 grows by one row per field,
                // so fields dropped together form a column under the drop point.
                for (int i = 0; i < fieldsListView.SelectedItems.Count; i++)
                {
                    // With savedes set, a field drops as a "(Value)" label bound by name and value
                    // GUID, optionally with a caption beside it.
                    if (savedes == true)
                    {
                        int i1 = 0;
                        for (i1 = 0; i1 < fieldsListView.Items.Count; i1++)
                        {
                            if (fieldsListView.Items[i1] == fieldsListView.SelectedItems[i])
                                break;
                        }

                        k = 0;
                        doyouwanttosave = true;
                        Label TextLabel = new Label();
                        // The value label shows the item text followed by "(Value)", e.g. an item
                        // "Price" gives "Price(Value)", with either setting of BaseClass.m_RToL.
                        if (BaseClass.m_RToL)
                        {
                            TextLabel.Text = fieldsListView.SelectedItems[i].Text + "(Value)";
                        }
                        else
                        {
                            TextLabel.Text = fieldsListView.SelectedItems[i].Text + "(Value)";
                        }
                        // These labels are centred with MiddleCenter, while special-field labels
                        // keep the Label default alignment; the record's TextAlign is 4 either
                        // way.
                        TextLabel.TextAlign = ContentAlignment.MiddleCenter;
                        TextLabel.AllowDrop = true;
                        pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                        panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                        panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                        Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);
                        TextLabel.BorderStyle = BorderStyle.FixedSingle;
                        // Placed at the converted drop point plus y2, using the same container
                        // offsets and the fixed 8 and 30 as the item block.
                        TextLabel.Location = new Point(e.X - (leftRuler.Location.X + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y2);
                        // The outline is drawn before the label is on pagePanel, at the size the
                        // label had when created.
                        pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);
                        TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                        TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                        TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                        TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                        TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                        TextLabel.Click += new EventHandler(text_Click);
                        TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                        // Text_PreviewKeyDown is attached twice here, so it runs twice per key event
                        // on this label.
                        TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                        TextLabel.BackColor = Color.White;
                        TextLabel.AutoSize = false;
                        pagePanel.Controls.Add(TextLabel);


                        CouponObjectData obd = new CouponObjectData(TextLabel, new CouponDataRow());
                        obd.CouD.GUID = Guid.NewGuid();
                        obd.CouD.Parent_GUID = designguid;
                        obd.CouD.BorderBottom = 1;
                        obd.CouD.BorderColor = 0;
                        obd.CouD.BorderLeft = 1;
                        obd.CouD.BorderRight = 1;
                        obd.CouD.BorderTop = 1;
                        obd.CouD.BorderWidth = 1;
                        // FieldName and GUID_Value bind the label to the dragged field. Both are
                        // read by casting the selected ListViewItem to FieldItem, so an item of
                        // any other type throws here after the label is already on pagePanel.
                        obd.CouD.FieldName = ((FieldItem)fieldsListView.SelectedItems[i]).m_FieldName;
                        obd.CouD.GUID_Value = ((FieldItem)fieldsListView.SelectedItems[i]).m_ValueGUID;
                        obd.CouD.ValueType = 1;
                        // Defaults are ValueType 1 and Type 3. A field item with a non-empty value
                        // GUID supplies both values itself.
                        obd.CouD.Type = 3;
                        // For an item whose m_ValueGUID is Guid.Empty the record keeps Type 3 and
                        // ValueType 1; for any other GUID, say an item with valueType 2 and
                        // fieldType 5, the record stores ValueType 2 and Type 5.
                        if (((FieldItem)fieldsListView.SelectedItems[i]).m_ValueGUID != Guid.Empty)
                        {
                            obd.CouD.ValueType = ((FieldItem)fieldsListView.SelectedItems[i]).valueType;
                            obd.CouD.Type = ((FieldItem)fieldsListView.SelectedItems[i]).fieldType;
                        }
                        obd.CouD.FontName = "Tahoma";
                        obd.CouD.FontSiza = 8;
                        obd.CouD.H = TextLabel.Size.Height;
                        // StrValue stays empty on the bound value record; when a caption is made,
                        // that caption's record holds the field text instead.
                        obd.CouD.StrValue = "";
                        obd.CouD.TextAlign = 4;
                        obd.CouD.Children = new ArrayList();
                        obd.CouD.W = TextLabel.Size.Width;
                        obd.CouD.X = TextLabel.Location.X;
                        obd.CouD.Y = TextLabel.Location.Y;
                        // The value label joins the selection without clearing it, so with savedes
                        // on every dropped field stays selected: three fields with captions leave
                        // six labels selected, three without leave three.
                        Text_al.Add(obd);
                        selectedlabels.Add(TextLabel);
                        // Set again after the value record, so both hold their new values whether
                        // or not a caption follows.
                        k = 0;
                        doyouwanttosave = true;
                        // The caption is added only when m_AddLabelWithValue is set. It is placed
                        // Width + 10 px right of the value label and stores the field text in
                        // StrValue.
                        if (m_AddLabelWithValue)
                        {
                            // Caption for the bound field, showing the item text without the
                            // "(Value)" suffix and placed on the same y2 row as its value label.
                            TextLabel = new Label();
                            TextLabel.Text = fieldsListView.SelectedItems[i].Text;
                            TextLabel.AllowDrop = true;
                            TextLabel.TextAlign = ContentAlignment.MiddleCenter;
                            pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                            panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                            panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                            Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);
                            TextLabel.BorderStyle = BorderStyle.FixedSingle;
                            TextLabel.Location = new Point(e.X - (leftRuler.Location.X - 5 + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X) + TextLabel.Width + 5, e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y2);
                            pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);
                            TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                            TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                            TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                            TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                            TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                            TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                            TextLabel.Click += new EventHandler(text_Click);
                            TextLabel.BackColor = Color.White;
                            TextLabel.AutoSize = false;
                            TextLabel.Focus();
                            pagePanel.Controls.Add(TextLabel);
                            // A newly added control sits at the back, so BringToFront keeps the
                            // caption visible over any control already covering its spot.
                            TextLabel.BringToFront();
                            obd = new CouponObjectData(TextLabel, new CouponDataRow());
                            obd.CouD.GUID = Guid.NewGuid();
                            obd.CouD.Parent_GUID = designguid;
                            obd.CouD.BorderBottom = 1;
                            obd.CouD.BorderColor = 0;
                            obd.CouD.BorderLeft = 1;
                            obd.CouD.BorderRight = 1;
                            obd.CouD.BorderTop = 1;
                            obd.CouD.BorderWidth = 1;
                            obd.CouD.FieldName = "";
                            obd.CouD.FontName = "Tahoma";
                            obd.CouD.FontSiza = 8;
                            obd.CouD.H = TextLabel.Size.Height;
                            obd.CouD.StrValue = fieldsListView.SelectedItems[i].Text;
                            obd.CouD.TextAlign = 4;
                            obd.CouD.Children = new ArrayList();
                            obd.CouD.ValueFormat = "";
                            obd.CouD.ValueType = 1;
                            obd.CouD.W = TextLabel.Size.Width;
                            obd.CouD.X = TextLabel.Location.X;
                            obd.CouD.Y = TextLabel.Location.Y;
                            selectedlabels.Add(TextLabel);
                            obd.CouD.Type = 1;
                            Text_al.Add(obd);
                        }
                        // When a caption was added, TextLabel now refers to it, so the step uses
                        // the caption's height.
                        y2 = y2 + TextLabel.Height + 5;
                        // draggingField is cleared again on every field; the loop bound reads
                        // fieldsListView.SelectedItems, not the flag, so the remaining fields are
                        // still dropped.
                        draggingField = false;
                        // The tools are refreshed after each field, and the state left is the one
                        // computed after the last field; with savedes on they enable as soon as
                        // two labels are selected, e.g. one field with its caption.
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
                    else
                    {
                        // Without savedes, the value label text comes from the matching Avfield
                        // entry.
                        if (savedes == false)
                        {
                            // Reached whenever savedes is false, so this test always holds here.
                            // colorGroupBox is shown only in this layout; the savedes layout
                            // leaves its visibility unchanged.
                            colorGroupBox.Visible = true;
                            k = 0;
                            doyouwanttosave = true;
                            Label TextLabel = new Label();

                            // The last Avfield entry whose Name equals the item text wins. With no
                            // match, the label text stays empty.
                            for (int ii = 0; ii < ob1.Avfield.Count; ii++)
                            {
                                // Each Avfield entry is cast to DataAccess.datafelde and compared
                                // by Name with the dragged item's text; its Feldname becomes the
                                // label text. An entry of another type makes the cast throw.
                                if (((DataAccess.datafelde)ob1.Avfield[ii]).Name == fieldsListView.SelectedItems[i].Text)
                                    TextLabel.Text = ((DataAccess.datafelde)ob1.Avfield[ii]).Feldname;
                            }
                            TextLabel.AllowDrop = true;
                            TextLabel.BorderStyle = BorderStyle.FixedSingle;
                            pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                            panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                            panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                            Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                            pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                            panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                            panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                            Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                            // The value label is placed at the drop point plus y2, the same spot
                            // the savedes layout uses for its "(Value)" label.
                            TextLabel.Location = new Point(e.X - (leftRuler.Location.X + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y2);
                            TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                            TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                            TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                            TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                            TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                            TextLabel.Click += new EventHandler(text_Click);
                            TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                            TextLabel.BackColor = Color.White;
                            TextLabel.AutoSize = false;

                            CouponObjectData obd = new CouponObjectData(TextLabel, new CouponDataRow());
                            obd.CouD.GUID = Guid.NewGuid();
                            obd.CouD.Parent_GUID = designguid;
                            obd.CouD.BorderBottom = 1;
                            obd.CouD.BorderColor = 0;
                            obd.CouD.BorderLeft = 1;
                            obd.CouD.BorderRight = 1;
                            obd.CouD.BorderTop = 1;
                            obd.CouD.BorderWidth = 1;
                            obd.CouD.FieldName = "";
                            // Gets the same item back through its index in Items before reading it
                            // as a FieldItem.
                            obd.CouD.FieldName = ((FieldItem)fieldsListView.Items[fieldsListView.SelectedItems[i].Index]).m_FieldName;
                            obd.CouD.FontName = "Tahoma";
                            obd.CouD.FontSiza = 8;
                            obd.CouD.H = TextLabel.Size.Height;
                            // StrValue stores the Feldname shown on the label, or an empty string
                            // when no Avfield entry matched.
                            obd.CouD.StrValue = TextLabel.Text;
                            obd.CouD.TextAlign = 4;
                            obd.CouD.Children = new ArrayList();
                            obd.CouD.ValueFormat = "";
                            obd.CouD.ValueType = 1;
                            obd.CouD.W = TextLabel.Size.Width;
                            obd.CouD.X = TextLabel.Location.X;
                            obd.CouD.Y = TextLabel.Location.Y;
                            obd.CouD.Type = 1;
                            // Clearing here keeps only the current field's pair selected, unlike
                            // the savedes layout, where all dropped fields stay selected.
                            selectedlabels.Clear();
                            int selected = 1;
                            Text_al.Add(obd);
                            selectedlabels.Add(TextLabel);
                            pagePanel.Controls.Add(TextLabel);
                            pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);

                            colorGroupBox.Visible = true;
                            k = 0;
                            doyouwanttosave = true;
                            TextLabel = new Label();
                            // The caption shows the dragged item's text, while the value label
                            // beside it shows the matching Feldname.
                            TextLabel.Text = fieldsListView.SelectedItems[i].Text;
                            TextLabel.AllowDrop = true;
                            TextLabel.BorderStyle = BorderStyle.FixedSingle;
                            pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                            panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                            panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                            Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);

                            pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                            panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                            panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                            Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);
                            // selected is 1, so the caption goes to the right of the value label,
                            // shifted down by y2 like its partner.
                            if (selected == 0)
                            {
                                TextLabel.Location = new Point(e.X - (leftRuler.Location.X - 5 + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y2);
                            }
                            else
                            {
                                TextLabel.Location = new Point(e.X - (leftRuler.Location.X - 5 + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X) + TextLabel.Width + 5, e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + y2);
                            }


                            pageGraphics.DrawRectangle(Pens.Black, TextLabel.Location.X - 1, TextLabel.Location.Y - 1, TextLabel.Width + 1, TextLabel.Height + 1);
                            TextLabel.DragDrop += new DragEventHandler(Text_DragDrop);
                            TextLabel.MouseDown += new MouseEventHandler(Text_MouseDown);
                            TextLabel.MouseUp += new MouseEventHandler(Text_Mouseup);
                            TextLabel.MouseMove += new MouseEventHandler(Text_MouseMove);
                            TextLabel.DragEnter += new DragEventHandler(text_DragOver);
                            TextLabel.Click += new EventHandler(text_Click);
                            TextLabel.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                            TextLabel.BackColor = Color.White;
                            TextLabel.AutoSize = false;
                            pagePanel.Controls.Add(TextLabel);
                            obd = new CouponObjectData(TextLabel, new CouponDataRow());
                            obd.CouD.GUID = Guid.NewGuid();
                            obd.CouD.Parent_GUID = designguid;
                            obd.CouD.BorderBottom = 1;
                            obd.CouD.BorderColor = 0;
                            obd.CouD.BorderLeft = 1;
                            obd.CouD.BorderRight = 1;
                            obd.CouD.BorderTop = 1;
                            obd.CouD.BorderWidth = 1;
                            obd.CouD.FieldName = "";
                            obd.CouD.FontName = "Tahoma";
                            obd.CouD.FontSiza = 8;
                            obd.CouD.H = TextLabel.Size.Height;
                            obd.CouD.StrValue = "";
                            obd.CouD.TextAlign = 4;
                            obd.CouD.Children = new ArrayList();
                            obd.CouD.ValueFormat = "";
                            obd.CouD.ValueType = 1;
                            obd.CouD.W = TextLabel.Size.Width;
                            obd.CouD.X = TextLabel.Location.X;
                            obd.CouD.Y = TextLabel.Location.Y;


                            Text_al.Add(obd);
                            obd.CouD.Type = 1;
                            selectedlabels.Add(TextLabel);
                            y2 = y2 + TextLabel.Height + 5;
                        }


                        // After each field in this layout the selection is exactly two labels, so
                        // whenever selectedpic is empty the tools switch on.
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
                }
            }
            // Tables dragged from tablesListView become DataGridView placeholders, recorded in
            // Text_al with Type 6. This block never clears draggingTable.
            if (draggingTable)
            {

                // Erases old outlines, but unlike the other blocks it does not clear the selection
                // before adding.
                for (int j2 = 0; j2 < selectedlabels.Count; j2++)
                {// for the multi selaction

                    try
                    {
                        pageGraphics.DrawRectangle(Pens.White, (((Label)selectedlabels[j2]).Location.X - 1),
                    (((Label)selectedlabels[j2]).Location.Y - 1), ((Label)selectedlabels[j2]).Width + 1, ((Label)selectedlabels[j2]).Height + 1);
                    }
                    catch
                    {
                        pageGraphics.DrawRectangle(Pens.White, (((DataGridView)selectedlabels[j2]).Location.X - 1),
                    (((DataGridView)selectedlabels[j2]).Location.Y - 1), ((DataGridView)selectedlabels[j2]).Width + 1, ((DataGridView)selectedlabels[j2]).Height + 1);
                    }
                }

                // One grid and one record per selected table, in SelectedItems order. Unlike the
                // label branches, this block neither shows colorGroupBox nor draws a black outline
                // around the new grid.
                for (int i = 0; i < tablesListView.SelectedItems.Count; i++)
                {

                    // j stays 0, so every table dropped together is placed at the same point.
                    int j = 0;
                    doyouwanttosave = true;
                    DataGridView grid = new DataGridView();
                    // The grid is disabled while it is being set up and enabled again once its
                    // handlers are attached.
                    grid.Enabled = false;
                    pagePanel.Location = new Point(pagePanel.Location.X, pagePanel.Location.Y);
                    panel3.Location = new Point(panel3.Location.X, panel3.Location.Y);
                    panel2.Location = new Point(panel2.Location.X, panel2.Location.Y);
                    Fill.Location = new Point(Fill.Location.X, Fill.Location.Y);
                    grid.BorderStyle = BorderStyle.FixedSingle;
                    // Same screen-to-panel conversion as for labels, with j as the vertical offset
                    // in place of y22.
                    grid.Location = new Point(e.X - (leftRuler.Location.X + Location.X + 8 + pagePanel.Location.X + panel3.Location.X + panel2.Location.X + Fill.Location.X), e.Y - (30 + Fill.Location.Y + panel2.Location.Y + panel3.Location.Y + pagePanel.Location.Y + Location.Y) + j);
                    // Every table starts as a 200x100 grid; W and H in the record are read back
                    // from this size.
                    grid.Size = new Size(200, 100);
                    grid.DragDrop += new DragEventHandler(Text_DragDrop);
                    // Text_DragDrop is attached twice, so it runs twice per drop on a table.
                    grid.DragDrop += new DragEventHandler(Text_DragDrop);
                    // Tables get their own mouse and click handlers, table_MouseDown,
                    // table_Mouseup, table_MouseMove and table_Click, but share the labels'
                    // drag-enter and key handlers.
                    grid.MouseDown += new MouseEventHandler(table_MouseDown);
                    grid.MouseUp += new MouseEventHandler(table_Mouseup);
                    grid.MouseMove += new MouseEventHandler(table_MouseMove);
                    grid.DragEnter += new DragEventHandler(text_DragOver);
                    grid.Click += new EventHandler(table_Click);
                    grid.PreviewKeyDown += new PreviewKeyDownEventHandler(Text_PreviewKeyDown);
                    grid.Enabled = true;
                    // Scrollbars, resizing and headers are turned off so the grid acts as a fixed
                    // 200x100 layout box.
                    grid.ScrollBars = ScrollBars.None;
                    grid.AllowUserToResizeColumns = false;
                    grid.AllowUserToResizeRows = false;
                    grid.ColumnHeadersVisible = false;
                    grid.RowHeadersVisible = false;
                    // No columns or rows are added to the grid here, so it shows as an empty
                    // bordered box.
                    pagePanel.Controls.Add(grid);
                    j = 0;
                    CouponObjectData obd = new CouponObjectData(grid, new CouponDataRow());
                    obd.CouD.GUID = Guid.NewGuid();
                    obd.CouD.Parent_GUID = designguid;
                    obd.CouD.BorderBottom = 1;
                    obd.CouD.BorderColor = 0;
                    obd.CouD.BorderLeft = 1;
                    obd.CouD.BorderRight = 1;
                    obd.CouD.BorderTop = 1;
                    obd.CouD.BorderWidth = 1;
                    obd.CouD.FieldName = "";

                    obd.CouD.FontName = "Tahoma";
                    obd.CouD.FontSiza = 8;
                    obd.CouD.H = grid.Size.Height;
                    // StrValue holds the text of the chosen tablesListView item, e.g. a table
                    // listed as "Orders" gives StrValue "Orders"; FieldName stays empty.
                    obd.CouD.StrValue = tablesListView.SelectedItems[i].Text;
                    obd.CouD.TextAlign = 4;
                    obd.CouD.Children = new ArrayList();
                    obd.CouD.ValueFormat = "";
                    obd.CouD.ValueType = 1;
                    obd.CouD.W = grid.Size.Width;
                    obd.CouD.X = grid.Location.X;
                    obd.CouD.Y = grid.Location.Y;
                    obd.CouD.Type = 6;
                    // Tables share Text_al with labels, so code reading Text_al sees both and can
                    // tell them apart by Type 6.
                    Text_al.Add(obd);
                    // Each table replaces the selection, so after the loop only the last table is
                    // selected.
                    selectedlabels.Clear();
                    // DataGridViews are put into selectedlabels, which is why the outline erase
                    // passes need their fallback cast.
                    selectedlabels.Add(grid);
                }
                // With one table selected at most, this always disables the tools.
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
        }
    }
}
