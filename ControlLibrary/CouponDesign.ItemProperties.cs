/*
 * Handles the coupon designer's page editing: starting a band selection on the page panel,
 * deleting selected elements, loading a clicked element's stored data into the property controls,
 * and applying color, font and per-side border changes. Selections are kept in two shared lists:
 * selectedlabels holds Labels and DataGridViews, and selectedpic holds PictureBoxes. ObjectType
 * names the kind of the current element. CouponD holds the data last loaded through
 * GetDataFromObject; the click handlers fill it, and the color, font and border handlers read and
 * change it. The four side indicators TopLabel, LeftLabel, RightLabel and DownLabel both show
 * border state and decide when whole-control borders are drawn.
 */
using System;
namespace ControlLibrary
{
    using BarcodeLib;
    using DataAccess;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    using System.Drawing;
    public partial class CouponDesign : BaseForm
    {
        /// <summary>
        /// Starts a band selection. selectedfirst is cleared and the color group is shown on every
        /// press. Only the left button opens a band: a zero-size rectangle anchored at the cursor
        /// and drawn at once on pageGraphics. sPrevX and sPrevY keep the anchor, and wPrevX and
        /// hPrevY start at zero, so a press at (40, 25) leaves band = (40, 25, 0, 0).
        /// </summary>
        private void pagePanel_MouseDown(object sender, MouseEventArgs e)
        {
            this.selectedfirst = null;
            this.colorGroupBox.Visible = true;
            if (e.Button == MouseButtons.Left)
            {
                this.band = new Rectangle(e.X, e.Y, 0, 0);
                this.pageGraphics.DrawRectangle(Pens.Black, this.band);
                this.sPrevX = e.X;
                this.sPrevY = e.Y;
                this.wPrevX = 0;
                this.hPrevY = 0;
                // drawingBand marks that a band drag is in progress, so mouse-move and mouse-up handle
                // it as a band and not as moving an element.
                this.drawingBand = true;
            }
        }

        private void button14_Click(object sender, EventArgs e)
        {
        }

         //{وظیفه این متن حذف شئی می باشد}
        private void deleteButton_Click(object sender, EventArgs e)
        {
            // Deletes every selected element. The element kind is read once from ObjectType, so
            // all entries of its list (selectedpic for "pic", else selectedlabels) are handled as
            // that one kind.
            for (int i = 0; i < (this.ObjectType == "pic" ? this.selectedpic : this.selectedlabels).Count; i++)
            {
                // The loop bound is read again on each pass from the list that ObjectType picks.
                // With ObjectType "pic" the count comes from selectedpic even if selectedlabels is
                // longer. A value not listed in the cases runs the loop without touching any
                // element, and both lists are still emptied afterwards.
                switch (this.ObjectType)
                {
                    case "text" :
                    case "emp" :
                    case "colN" :
                    case "colV" :
                    case "cTable" :
                    case "dTable" :
                        // The first statement in the try casts to Label, so an element of another
                        // type throws before anything is erased, removed or recorded. The catch
                        // then runs the same four steps, treating the element as a DataGridView.
                        try
                        {
                            // Paints a white rectangle one pixel outside the control's bounds on
                            // the page graphics, covering any outline drawn around it. For
                            // example, a Label at (10, 20) sized 50 by 15 gets a white rectangle
                            // at (9, 19) sized 51 by 16.
                            this.pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)this.selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)this.selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)this.selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)this.selectedlabels[i]).Height + 1);
                            this.pagePanel.Controls.Remove(((System.Windows.Forms.Label)this.selectedlabels[i]));
                            // The element's data is added to Delete_AL before its matching coupon
                            // object is taken out of Text_al, so each deleted text element leaves
                            // an entry in Delete_AL.
                            this.Delete_AL.Add(this.GetDataFromObject(((System.Windows.Forms.Label)(this.selectedlabels[i]))));

                            this.Text_al.Remove(this.getcouponobjectfromO((System.Windows.Forms.Label)this.selectedlabels[i]));
                        }
                        catch
                        {
                            // Reached only when the element is not a Label. It is erased, removed
                            // and recorded in the same order as a DataGridView, and its coupon
                            // object also leaves Text_al.
                            this.pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.DataGridView)this.selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.DataGridView)this.selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.DataGridView)this.selectedlabels[i]).Width + 1, ((System.Windows.Forms.DataGridView)this.selectedlabels[i]).Height + 1);
                            this.pagePanel.Controls.Remove(((System.Windows.Forms.DataGridView)this.selectedlabels[i]));
                            this.Delete_AL.Add(this.GetDataFromObject(((System.Windows.Forms.DataGridView)(this.selectedlabels[i]))));


                            this.Text_al.Remove(this.getcouponobjectfromO((DataGridView)this.selectedlabels[i]));
                        }
                        break;
                    // Pictures follow the same erase, remove and record order, but their coupon
                    // objects are taken from Pic_al rather than Text_al, and no type fallback is
                    // tried.
                    case "pic" :
                        this.pageGraphics.DrawRectangle(Pens.White, ((PictureBox)this.selectedpic[i]).Location.X - 1, ((PictureBox)this.selectedpic[i]).Location.Y - 1, ((PictureBox)this.selectedpic[i]).Width + 1, ((PictureBox)this.selectedpic[i]).Height + 1);
                        this.pagePanel.Controls.Remove((PictureBox)this.selectedpic[i]);
                        this.Delete_AL.Add(this.GetDataFromObject(this.selectedpic[i]));
                        this.Pic_al.Remove(this.getcouponobjectfromO(this.selectedpic[i]));
                        break;
                }
            }
            // Both lists are emptied whichever one the loop used, so later color, font and border
            // actions find no deleted control still selected.
            this.selectedlabels.Clear();
            this.selectedpic.Clear();
        }

        /// <summary>
        /// Any click on the field list drops the current selection of both kinds, without changing
        /// the controls themselves or CouponD.
        /// </summary>
        private void fieldsListView_MouseClick(object sender, MouseEventArgs e)
        {
            this.selectedlabels.Clear();
            this.selectedpic.Clear();
        }
        /// <summary>
        /// Adds twelve localized alignment names. text_Click selects an entry by using the stored
        /// TextAlign as its index, so this order is the mapping: TextAlign 0 shows TopLeft, 4 shows
        /// MiddleCenter and 11 shows BottomJustify. ComboBox.SelectedIndex rejects a value above 11
        /// with ArgumentOutOfRangeException.
        /// </summary>
        private void fillTextAComboBox()
        {
            this.TextAComboBox.Items.Add(BaseForm.GetString("TopLeft"));
            this.TextAComboBox.Items.Add(BaseForm.GetString("TopCenter"));
            this.TextAComboBox.Items.Add(BaseForm.GetString("TopRight"));
            this.TextAComboBox.Items.Add(BaseForm.GetString("MiddleLeft"));
            this.TextAComboBox.Items.Add(BaseForm.GetString("MiddleCenter"));
            this.TextAComboBox.Items.Add(BaseForm.GetString("MiddleRight"));
            this.TextAComboBox.Items.Add(BaseForm.GetString("BottomLeft"));
            this.TextAComboBox.Items.Add(BaseForm.GetString("BottomCenter"));
            this.TextAComboBox.Items.Add(BaseForm.GetString("BottomRight"));
            this.TextAComboBox.Items.Add(BaseForm.GetString("TopJustify"));
            this.TextAComboBox.Items.Add(BaseForm.GetString("MiddleJustify"));
            this.TextAComboBox.Items.Add(BaseForm.GetString("BottomJustify"));
        }

        /// <summary>
        /// Loads a clicked Label's stored data into the property panel; the sender must be a Label
        /// because its Text is read through a cast. ObjectType is not set here, so the branch taken
        /// follows the value it already holds. For "cTable", "dTable" or any other value, only the
        /// common steps run, and the position, color, font and border controls keep what they
        /// showed before.
        /// </summary>
        private void text_Click(object sender, EventArgs e)
        {
            this.colorGroupBox.Enabled = true;
            this.textGroupBox.Enabled = true;
            this.mouseselect = true;
            this.ColDetailListView.Items.Clear();
            this.PropTabControl.TabPages.Remove(this.columnsTabPage);
            // From here CouponD holds this element's data, which the color, font and border
            // handlers below read and change until another element is clicked or loaded.
            this.CouponD = GetDataFromObject(sender);
            this.itemTextBox.Text = ((System.Windows.Forms.Label)sender).Text;
            switch (this.ObjectType)
            {
                case "text" :
                    // TextAlign is used directly as the list index from fillTextAComboBox. The
                    // position and size boxes receive X, Y, H and W as text, and the swatch is
                    // rebuilt from the stored ARGB integer.
                    this.TextAComboBox.SelectedIndex = this.CouponD.TextAlign;
                    this.X.Text = this.CouponD.X.ToString();
                    this.Y.Text = this.CouponD.Y.ToString();
                    this.H.Text = this.CouponD.H.ToString();
                    this.W.Text = this.CouponD.W.ToString();
                    this.Colorpanel.BackColor = Color.FromArgb(this.CouponD.BackColor);
                    // fontDialog1 is seeded with the element's font name and size, so
                    // fontButton_Click opens the dialog on the current font.
                    this.fontDialog1.Font = new Font(this.CouponD.FontName, this.CouponD.FontSiza);
                    this.ValueFComboBox.Text = this.CouponD.ValueFormat;
                    // An empty stored format also sets SelectedIndex to -1, so no list entry stays
                    // selected from a previous element.
                    if (this.CouponD.ValueFormat == "")
                    {
                        this.ValueFComboBox.SelectedIndex = -1;
                    }
                    this.itemTextBox.Text = (((System.Windows.Forms.Label)(sender))).Text;
                    this.BorderWidth.Value = this.CouponD.BorderWidth;
                    // Each side indicator shows FixedSingle when that side's flag is 1 and Fixed3D
                    // otherwise, so 0 or any other value reads as off. The same four checks repeat
                    // in every branch and in pic_Click.
                    if (this.CouponD.BorderTop == 1)
                    {
                        this.TopLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.TopLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    if (this.CouponD.BorderLeft == 1)
                    {
                        this.LeftLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.LeftLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    if (this.CouponD.BorderRight == 1)
                    {
                        this.RightLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.RightLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    if (this.CouponD.BorderBottom == 1)
                    {
                        this.DownLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.DownLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    // Free text is editable for the "text" kind. The "emp" and "colV" branches
                    // disable itemTextBox instead.
                    itemTextBox.Enabled = true;
                    break;
                case "emp" :
                    this.TextAComboBox.SelectedIndex = this.CouponD.TextAlign;
                    this.X.Text = this.CouponD.X.ToString();
                    this.Y.Text = this.CouponD.Y.ToString();
                    this.H.Text = this.CouponD.H.ToString();
                    this.W.Text = this.CouponD.W.ToString();
                    this.Colorpanel.BackColor = Color.FromArgb(this.CouponD.BackColor);
                    this.fontDialog1.Font = new Font(this.CouponD.FontName, this.CouponD.FontSiza);
                    // Only StartDate and EndDate get their format list replaced with four date
                    // patterns. An empty format is written as "dd-MM-yy" into CouponD itself, not
                    // only into the combo. Other fields keep whatever items the combo already
                    // held.
                    if (this.CouponD.FieldName == "StartDate" || this.CouponD.FieldName == "EndDate")
                    {
                        this.ValueFComboBox.Items.Clear();
                        this.ValueFComboBox.Items.Add("dd-MM-yy");
                        this.ValueFComboBox.Items.Add("MM-dd-yy");
                        this.ValueFComboBox.Items.Add("dd/MM/yyyy");
                        this.ValueFComboBox.Items.Add("MM/dd/yyyy");
                        if (this.CouponD.ValueFormat == "")
                        {
                            this.CouponD.ValueFormat = "dd-MM-yy";
                        }
                    }
                    
                    // For a date field with no stored format this now shows "dd-MM-yy", so the -1
                    // reset below applies only to other fields whose format is empty.
                    this.ValueFComboBox.Text = this.CouponD.ValueFormat;
                    if (this.CouponD.ValueFormat == "")
                    {
                        this.ValueFComboBox.SelectedIndex = -1;
                    }
                    this.BorderWidth.Value = this.CouponD.BorderWidth;
                    if (this.CouponD.BorderTop == 1)
                    {
                        this.TopLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.TopLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    if (this.CouponD.BorderLeft == 1)
                    {
                        this.LeftLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.LeftLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    if (this.CouponD.BorderRight == 1)
                    {
                        this.RightLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.RightLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    if (this.CouponD.BorderBottom == 1)
                    {
                        this.DownLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.DownLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    this.ValueFComboBox.Enabled = true;
                    // The displayed text of an "emp" element stays the Label's own text set before
                    // the switch, but it cannot be edited here.
                    this.itemTextBox.Enabled = false;
                    break;
                case "colN" :
                    this.TextAComboBox.SelectedIndex = this.CouponD.TextAlign;
                    Coupon_ColName_Properties fm = new Coupon_ColName_Properties(this.CouponD);
                    this.X.Text = this.CouponD.X.ToString();
                    this.Y.Text = this.CouponD.Y.ToString();
                    this.H.Text = this.CouponD.H.ToString();
                    this.W.Text = this.CouponD.W.ToString();
                    this.Colorpanel.BackColor = Color.FromArgb(this.CouponD.BackColor);
                    this.fontDialog1.Font = new Font(this.CouponD.FontName, this.CouponD.FontSiza);
                    this.ValueFComboBox.Text = this.CouponD.ValueFormat;
                    // Column-name elements show StrValue, replacing the Label text written before
                    // the switch.
                    this.itemTextBox.Text = this.CouponD.StrValue;
                    this.BorderWidth.Value = this.CouponD.BorderWidth;
                    if (this.CouponD.BorderTop == 1)
                    {
                        this.TopLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.TopLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    if (this.CouponD.BorderLeft == 1)
                    {
                        this.LeftLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.LeftLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    if (this.CouponD.BorderRight == 1)
                    {
                        this.RightLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.RightLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    if (this.CouponD.BorderBottom == 1)
                    {
                        this.DownLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.DownLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    // This branch does not change whether itemTextBox or ValueFComboBox is
                    // enabled, so they stay as the previously clicked element left them.
                    break;
                case "colV" :
                    this.TextAComboBox.SelectedIndex = this.CouponD.TextAlign;
                    this.X.Text = this.CouponD.X.ToString();
                    this.Y.Text = this.CouponD.Y.ToString();
                    this.H.Text = this.CouponD.H.ToString();
                    this.W.Text = this.CouponD.W.ToString();
                    this.Colorpanel.BackColor = Color.FromArgb(this.CouponD.BackColor);
                    this.fontDialog1.Font = new Font(this.CouponD.FontName, this.CouponD.FontSiza);
                    // The parameter entry for this column is found by GUID_Value outside the try,
                    // so an exception from the lookup itself is not caught here. Its ValueType
                    // then decides which formats are offered.
                    AttendanceParamData.AttendanceParamNode tblparam = AttendanceParamData.GetAttendanceParamsList(this.CouponD.GUID_Value);
                    try
                    {
                        // ValueType 0 offers a time and a decimal pattern and defaults an empty
                        // format to "HH:mm". ValueType 1 offers only "0.0" and 2 only "0.00", each
                        // also written into CouponD when the format is empty. Any other ValueType
                        // leaves both the list and the format untouched; for example, 3 with an
                        // empty format keeps the old items and shows an empty box.
                        if (tblparam.ValueType == 0)
                        {
                            this.ValueFComboBox.Items.Clear();
                            this.ValueFComboBox.Items.Add("HH:mm");
                            this.ValueFComboBox.Items.Add("0.00");
                            if (this.CouponD.ValueFormat == "")
                            {
                                this.CouponD.ValueFormat = "HH:mm";
                            }
                        }
                        if (tblparam.ValueType == 1)
                        {
                            this.ValueFComboBox.Items.Clear();
                            this.ValueFComboBox.Items.Add("0.0");
                            if (this.CouponD.ValueFormat == "")
                            {
                                this.CouponD.ValueFormat = "0.0";
                            }
                        }
                        if (tblparam.ValueType == 2)
                        {
                            this.ValueFComboBox.Items.Clear();
                            this.ValueFComboBox.Items.Add("0.00");
                            if (this.CouponD.ValueFormat == "")
                            {
                                this.CouponD.ValueFormat = "0.00";
                            }
                        }
                    }
                    
                    catch (Exception Ex)
                    {
                        // An exception while reading tblparam or rebuilding the list only clears
                        // the selection; the Text assignment below still shows CouponD's format.
                        this.ValueFComboBox.SelectedIndex = -1;
                    }
                    // Because an empty format was replaced above for ValueType 0 to 2, a ValueType
                    // 1 column that had no format now shows "0.0".
                    this.ValueFComboBox.Text = this.CouponD.ValueFormat;
                    this.itemTextBox.Text = this.CouponD.StrValue;
                    this.BorderWidth.Value = this.CouponD.BorderWidth;
                    if (this.CouponD.BorderTop == 1)
                    {
                        this.TopLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.TopLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    if (this.CouponD.BorderLeft == 1)
                    {
                        this.LeftLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.LeftLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    if (this.CouponD.BorderRight == 1)
                    {
                        this.RightLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.RightLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    if (this.CouponD.BorderBottom == 1)
                    {
                        this.DownLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    }
                    else
                    {
                        this.DownLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    }
                    // Column values, like "emp" fields, allow choosing a format but not editing
                    // the text.
                    this.ValueFComboBox.Enabled = true;
                    this.itemTextBox.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Loads a clicked picture's data into the panel. Unlike text_Click, it sets ObjectType to
        /// "pic" itself. It also disables the color and text groups, whose handlers act only on
        /// selectedlabels.
        /// </summary>
        private void pic_Click(object sender, EventArgs e)
        {
            this.mouseselect = true;
            this.colorGroupBox.Enabled = false;
            this.textGroupBox.Enabled = false;
            this.ColDetailListView.Items.Clear();
            this.PropTabControl.TabPages.Remove(this.columnsTabPage);
            this.CouponD = this.GetDataFromObject(sender);
            // This makes deleteButton_Click use selectedpic and its "pic" case until another text
            // element changes ObjectType.
            this.ObjectType = "pic";
            this.X.Text = this.CouponD.X.ToString();
            this.Y.Text = this.CouponD.Y.ToString();
            this.H.Text = this.CouponD.H.ToString();
            this.W.Text = this.CouponD.W.ToString();
            if (this.CouponD.BorderTop == 1)
            {
                this.TopLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            }
            else
            {
                this.TopLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            }
            if (this.CouponD.BorderLeft == 1)
            {
                this.LeftLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            }
            else
            {
                this.LeftLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            }
            if (this.CouponD.BorderRight == 1)
            {
                this.RightLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            }
            else
            {
                this.RightLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            }
            if (this.CouponD.BorderBottom == 1)
            {
                this.DownLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            }
            else
            {
                this.DownLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            }
            // The preview PicBox can show only a whole border: FixedSingle when all four sides are
            // 1, else None. A BorderColor of 1 then forces FixedSingle. So top-only with
            // BorderColor 0 gives None, while top-only with BorderColor 1 gives FixedSingle.
            if (this.CouponD.BorderBottom == 1 && this.CouponD.BorderLeft == 1 && this.CouponD.BorderRight == 1 && this.CouponD.BorderTop == 1)
            {
                this.PicBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            }
            else
            {
                this.PicBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            }
            if (this.CouponD.BorderColor == 1)
            {
                this.PicBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            }
            // itemTextBox shows StrValue while its enabled state is left as before. The barcode
            // settings are then written to the panel from the same CouponD.
            this.itemTextBox.Text = this.CouponD.StrValue;
            WriteBarcodePropToInterface(this.CouponD);
        }

        /// <summary>
        /// Recolors the selected text elements after the color dialog returns OK; a cancel changes
        /// nothing. Entries in selectedpic are not visited.
        /// </summary>
        private void Colorpanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                // The swatch is set only inside the loop, so with no text element selected even
                // the swatch keeps its old color.
                for (int i = 0; i < this.selectedlabels.Count; i++)
                {
                    try
                    {
                        // Each pass loads that element's data into CouponD, so after the loop
                        // CouponD refers to the last selected element's data. The cast to Label
                        // throws for a DataGridView entry, and the empty catch moves on with that
                        // entry unchanged.
                        this.CouponD = GetDataFromObject((Label)this.selectedlabels[i]);
                        this.Colorpanel.BackColor = this.colorDialog1.Color;
                        // The color is stored as a 32-bit ARGB integer, which text_Click turns
                        // back into a color with Color.FromArgb; opaque red, for example, is
                        // stored as -65536.
                        this.CouponD.BackColor = this.Colorpanel.BackColor.ToArgb();
                        ((System.Windows.Forms.Label)this.selectedlabels[i]).BackColor = this.Colorpanel.BackColor;
                    }
                    catch (Exception exc)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Applies a font picked in fontDialog1. Only CouponD, the data loaded last, takes the new
        /// FontName and FontSiza. Each selected Label then gets a new Font built from those two
        /// values, while DataGridView entries throw in the cast and are passed over by the inner
        /// catch.
        /// </summary>
        private void fontButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A cancelled dialog returns before CouponD is touched. If CouponD is null,
                // assigning FontName throws, and the outer catch ends the handler with no Label
                // changed.
                if (this.fontDialog1.ShowDialog() != DialogResult.OK)
                    return;
                this.CouponD.FontName = this.fontDialog1.Font.Name;
                this.CouponD.FontSiza = this.fontDialog1.Font.Size;
                for (int i = 0; i < this.selectedlabels.Count; i++)
                {
                    try
                    {
                        ((System.Windows.Forms.Label)this.selectedlabels[i]).Font = new Font(this.CouponD.FontName, this.CouponD.FontSiza);
                    }
                    catch (Exception exc)
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Toggles the top border for the whole selection. The direction comes from CouponD, not
        /// from each element: if its BorderTop is 0, every selected label and picture gets 1;
        /// otherwise every one gets 0. A mixed selection therefore ends up uniform. While CouponD
        /// is null, the handler does nothing.
        /// </summary>
        private void BorderUp_Click(object sender, EventArgs e)
        {
            if ((this.CouponD != null))
            {
                if (this.CouponD.BorderTop == 0)
                {
                    for (int i = 0; i < this.selectedlabels.Count; i++)
                    {
                        // After this loop and the next, CouponD refers to the last element
                        // processed, which is the last picture if any pictures are selected. The
                        // next click takes its direction from that element.
                        this.CouponD = this.GetDataFromObject(this.selectedlabels[i]);
                        this.CouponD.BorderTop = 1;
                    }
                    for (int i = 0; i < this.selectedpic.Count; i++)
                    {
                        this.CouponD = this.GetDataFromObject(this.selectedpic[i]);
                        this.CouponD.BorderTop = 1;
                    }
                    // The indicator records the new state, and the test below reads all four
                    // indicators rather than the elements' flags. A WinForms BorderStyle covers
                    // every side, so controls get a visible border only when all four indicators
                    // show FixedSingle. With left, right and bottom already on, switching top on
                    // gives every selected control FixedSingle.
                    this.TopLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    if (this.TopLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle && this.RightLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle && this.LeftLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle && this.DownLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle)
                    {
                        for (int i = 0; i < this.selectedlabels.Count; i++)
                        {
                            // Labels are tried first; any other entry in selectedlabels is given
                            // the border as a DataGridView in the catch.
                            try
                            {
                                ((System.Windows.Forms.Label)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                            }
                            catch
                            {
                                ((System.Windows.Forms.DataGridView)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                            }
                        }
                        // Picture entries are cast straight to PictureBox and receive the same
                        // whole border.
                        for (int i = 0; i < this.selectedpic.Count; i++)
                        {
                            ((System.Windows.Forms.PictureBox)this.selectedpic[i]).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                        }
                        return;
                    }
                }
                else
                {
                    for (int i = 0; i < this.selectedlabels.Count; i++)
                    {
                        this.CouponD = this.GetDataFromObject(this.selectedlabels[i]);
                        this.CouponD.BorderTop = 0;
                    }
                    for (int i = 0; i < this.selectedpic.Count; i++)
                    {
                        this.CouponD = this.GetDataFromObject(this.selectedpic[i]);
                        this.CouponD.BorderTop = 0;
                    }
                    // Once TopLabel shows Fixed3D this test is always true. Switching any side off
                    // therefore removes the whole border from every selected control, even though
                    // the other three flags stay 1.
                    this.TopLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    if (this.TopLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle || this.RightLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle || this.LeftLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle || this.DownLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle)
                    {
                        for (int i = 0; i < this.selectedlabels.Count; i++)
                        {
                            try
                            {
                                ((System.Windows.Forms.Label)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.None;
                            }
                            catch
                            {
                                ((System.Windows.Forms.DataGridView)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.None;
                            }
                        }
                        for (int i = 0; i < this.selectedpic.Count; i++)
                        {
                            ((System.Windows.Forms.PictureBox)this.selectedpic[i]).BorderStyle = System.Windows.Forms.BorderStyle.None;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Right-side counterpart of BorderUp_Click. The direction follows CouponD.BorderRight,
        /// each selected element's BorderRight is set, and RightLabel is the indicator that joins
        /// the four-way test.
        /// </summary>
        private void BorderRight_Click(object sender, EventArgs e)
        {
            if ((this.CouponD != null))
            {
                if (this.CouponD.BorderRight == 0)
                {
                    for (int i = 0; i < this.selectedlabels.Count; i++)
                    {
                        this.CouponD = this.GetDataFromObject(this.selectedlabels[i]);
                        this.CouponD.BorderRight = 1;
                    }
                    for (int i = 0; i < this.selectedpic.Count; i++)
                    {
                        this.CouponD = this.GetDataFromObject(this.selectedpic[i]);
                        this.CouponD.BorderRight = 1;
                    }
                    // Turning right on shows a whole border only if the top, left and bottom
                    // indicators already show FixedSingle. Otherwise the controls keep their
                    // current BorderStyle, and only the flags and RightLabel change.
                    this.RightLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    if (this.TopLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle && this.RightLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle && this.LeftLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle && this.DownLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle)
                    {
                        for (int i = 0; i < this.selectedlabels.Count; i++)
                        {
                            try
                            {
                                ((System.Windows.Forms.Label)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                            }
                            catch
                            {
                                ((System.Windows.Forms.DataGridView)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                            }
                        }
                        for (int i = 0; i < this.selectedpic.Count; i++)
                        {
                            ((System.Windows.Forms.PictureBox)this.selectedpic[i]).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                        }
                        return;
                    }
                }
                else
                {
                    for (int i = 0; i < this.selectedlabels.Count; i++)
                    {
                        this.CouponD = this.GetDataFromObject(this.selectedlabels[i]);
                        this.CouponD.BorderRight = 0;
                    }
                    for (int i = 0; i < this.selectedpic.Count; i++)
                    {
                        this.CouponD = this.GetDataFromObject(this.selectedpic[i]);
                        this.CouponD.BorderRight = 0;
                    }
                    // As in the other toggles, this test is always true after RightLabel becomes
                    // Fixed3D, so every selected control loses its border.
                    this.RightLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    if (this.TopLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle || this.RightLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle || this.LeftLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle || this.DownLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle)
                    {
                        for (int i = 0; i < this.selectedlabels.Count; i++)
                        {
                            try
                            {
                                ((System.Windows.Forms.Label)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.None;
                            }
                            catch
                            {
                                ((System.Windows.Forms.DataGridView)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.None;
                            }
                        }
                        for (int i = 0; i < this.selectedpic.Count; i++)
                        {
                            ((System.Windows.Forms.PictureBox)this.selectedpic[i]).BorderStyle = System.Windows.Forms.BorderStyle.None;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same toggle as BorderUp_Click, applied to the bottom side through BorderBottom and
        /// DownLabel.
        /// </summary>
        private void BorderDown_Click(object sender, EventArgs e)
        {
            if ((this.CouponD != null))
            {
                // Only CouponD's bottom flag decides between setting and clearing. With two
                // selected elements whose bottoms differ, both take the opposite of the value held
                // by the data loaded last.
                if (this.CouponD.BorderBottom == 0)
                {
                    for (int i = 0; i < this.selectedlabels.Count; i++)
                    {
                        this.CouponD = this.GetDataFromObject(this.selectedlabels[i]);
                        this.CouponD.BorderBottom = 1;
                    }
                    for (int i = 0; i < this.selectedpic.Count; i++)
                    {
                        this.CouponD = this.GetDataFromObject(this.selectedpic[i]);
                        this.CouponD.BorderBottom = 1;
                    }
                    this.DownLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    if (this.TopLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle && this.RightLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle && this.LeftLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle && this.DownLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle)
                    {
                        for (int i = 0; i < this.selectedlabels.Count; i++)
                        {
                            try
                            {
                                ((System.Windows.Forms.Label)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                            }
                            catch
                            {
                                ((System.Windows.Forms.DataGridView)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                            }
                        }
                        for (int i = 0; i < this.selectedpic.Count; i++)
                        {
                            ((System.Windows.Forms.PictureBox)this.selectedpic[i]).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                        }
                        return;
                    }
                }
                else
                {
                    for (int i = 0; i < this.selectedlabels.Count; i++)
                    {
                        this.CouponD = this.GetDataFromObject(this.selectedlabels[i]);
                        this.CouponD.BorderBottom = 0;
                    }
                    for (int i = 0; i < this.selectedpic.Count; i++)
                    {
                        this.CouponD = this.GetDataFromObject(this.selectedpic[i]);
                        this.CouponD.BorderBottom = 0;
                    }
                    // DownLabel's new Fixed3D makes the check below true, so each selected Label,
                    // DataGridView and PictureBox gets BorderStyle None.
                    this.DownLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    if (this.TopLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle || this.RightLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle || this.LeftLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle || this.DownLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle)
                    {
                        for (int i = 0; i < this.selectedlabels.Count; i++)
                        {
                            try
                            {
                                ((System.Windows.Forms.Label)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.None;
                            }
                            catch
                            {
                                ((System.Windows.Forms.DataGridView)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.None;
                            }
                        }
                        for (int i = 0; i < this.selectedpic.Count; i++)
                        {
                            ((System.Windows.Forms.PictureBox)this.selectedpic[i]).BorderStyle = System.Windows.Forms.BorderStyle.None;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Left-side counterpart of BorderUp_Click, driven by CouponD.BorderLeft and shown through
        /// LeftLabel. With nothing selected, only LeftLabel flips and CouponD's own BorderLeft is
        /// not changed, so the next click takes the same direction again.
        /// </summary>
        private void BorderLeft_Click(object sender, EventArgs e)
        {
            if ((this.CouponD != null))
            {
                if (this.CouponD.BorderLeft == 0)
                {
                    for (int i = 0; i < this.selectedlabels.Count; i++)
                    {
                        this.CouponD = this.GetDataFromObject(this.selectedlabels[i]);
                        this.CouponD.BorderLeft = 1;
                    }
                    for (int i = 0; i < this.selectedpic.Count; i++)
                    {
                        this.CouponD = this.GetDataFromObject(this.selectedpic[i]);
                        this.CouponD.BorderLeft = 1;
                    }
                    // LeftLabel is updated after the flags, so the four-way test below already
                    // sees the side just switched on.
                    this.LeftLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    if (this.TopLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle && this.RightLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle && this.LeftLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle && this.DownLabel.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle)
                    {
                        for (int i = 0; i < this.selectedlabels.Count; i++)
                        {
                            try
                            {
                                ((System.Windows.Forms.Label)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                            }
                            catch
                            {
                                ((System.Windows.Forms.DataGridView)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                            }
                        }
                        for (int i = 0; i < this.selectedpic.Count; i++)
                        {
                            ((System.Windows.Forms.PictureBox)this.selectedpic[i]).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                        }
                        return;
                    }
                }
                else
                {
                    for (int i = 0; i < this.selectedlabels.Count; i++)
                    {
                        this.CouponD = this.GetDataFromObject(this.selectedlabels[i]);
                        this.CouponD.BorderLeft = 0;
                    }
                    for (int i = 0; i < this.selectedpic.Count; i++)
                    {
                        this.CouponD = this.GetDataFromObject(this.selectedpic[i]);
                        this.CouponD.BorderLeft = 0;
                    }
                    // Clearing left always removes the whole control border, since this test is
                    // true once LeftLabel shows Fixed3D.
                    this.LeftLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    if (this.TopLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle || this.RightLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle || this.LeftLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle || this.DownLabel.BorderStyle != System.Windows.Forms.BorderStyle.FixedSingle)
                    {
                        for (int i = 0; i < this.selectedlabels.Count; i++)
                        {
                            try
                            {
                                ((System.Windows.Forms.Label)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.None;
                            }
                            catch
                            {
                                ((System.Windows.Forms.DataGridView)this.selectedlabels[i]).BorderStyle = System.Windows.Forms.BorderStyle.None;
                            }
                        }
                        for (int i = 0; i < this.selectedpic.Count; i++)
                        {
                            ((System.Windows.Forms.PictureBox)this.selectedpic[i]).BorderStyle = System.Windows.Forms.BorderStyle.None;
                        }
                    }
                }
            }
        }
    }
}
