/*
 * Hosts a page editor that places text labels, data grids, pictures and barcodes as child controls
 * on pagePanel, which is sized to the page in pixels. One constructor rebuilds the page from a
 * stored design object. The other starts an empty page from a size, a field list and an optional
 * table list. Placed controls are paired with CouponObjectData entries in Pic_al or Text_al, and
 * GetDataFromObject copies a control's current geometry back into its entry's data row. The
 * selection lives in selectedlabels and selectedpic and is shown by outlines drawn straight onto
 * the panel: black marks an element and white erases the mark. Deleting adds each selected
 * element's data row to Delete_AL and drops its entry from the pairing lists.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DataAccess;
using BarcodeLib;

namespace ControlLibrary
{
	public partial class CouponDesign : BaseForm
	{
        /// <summary>
        /// Win32 call that returns the handle of the window found at a given screen point.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "WindowFromPoint")]
        static extern IntPtr WindowFromPoint(Point pnt);
        /// <summary>
        /// Set from the Type argument of the new-design constructor; the design-loading constructor
        /// leaves it at its default of 0.
        /// </summary>
        public int m_DesigneType;

		/// <summary>
		/// Loads an existing design. Page size, available fields and tables come from des, and each
		/// stored element in des.Obdesign goes to DrawPicture for type code 2, DrawBarcode for code
		/// 8 and DrawLabel for any other code.
		/// </summary>
		public CouponDesign(DataAccess.disghnclass des)
		{
            cm = new ContextMenu();
            
            ob1 = des;
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The columns tab is taken out of the property tabs when the form opens, in both
            // constructors.
            PropTabControl.TabPages.Remove(columnsTabPage);
            BarcodeProp_SetDefault();

            // In this mode the two buttons read Cancel and OK, and their Tag values carry the same
            // role words instead of the Save and SaveAs tags that the other constructor uses.
            saveButton.Text = "Cancel";
            saveButton.Tag = "Cancel";

            saveAsButton.Text = "OK";
            saveAsButton.Tag = "Ok";

            //Switch values
            Size s = saveButton.Size;
            // The two buttons swap sizes, and the OK button then moves 21 pixels to the right.
            saveButton.Size = saveAsButton.Size;
            saveAsButton.Size = s;
            saveAsButton.Location = new System.Drawing.Point(saveAsButton.Location.X + 21, saveAsButton.Location.Y);

            selectedlabels = new ArrayList();
            selectedpic = new ArrayList();
            Pic_al = new ArrayList();
            Text_al = new ArrayList();
            PCM = new ContextMenu();
            Delete_AL = new ArrayList();
            ob1 = des;

            avfield = des.Avfield;
            avgrid = des.Avgrid;
            pageheight = des.Pagehieght;
            pagewidth = des.Pagewidth;

            // pagePanel is the page surface; its size in pixels is the page size stored with the
            // design.
            pagePanel.Width = pagewidth;
            pagePanel.Height = pageheight;
         
            // The top ruler spans the page width plus the X offsets of panel2 and pagePanel plus a
            // 10-pixel margin. A 400-pixel page with offsets of 8 and 12 gives a 430-pixel ruler.
            // The left ruler adds only panel2's vertical offset.
            topRuler.Width = pagePanel.Width + panel2.Location.X + pagePanel.Location.X + 10;
            leftRuler.Height = pagePanel.Height + panel2.Location.Y;
            // A Graphics from CreateGraphics draws straight onto the panel and is not kept by a
            // repaint, so selection outlines drawn with pageGraphics disappear when the panel is
            // invalidated. It is created again at the end because the page was resized.
            pageGraphics = pagePanel.CreateGraphics();


            fieldsListView.Items.Clear();
            // Each available field becomes a FieldItem holding the descriptor's display name,
            // field name, value GUID, field type and value type, so the list item itself carries
            // everything the descriptor supplies.
            for (int i = 0; i < des.Avfield.Count; i++)
            {
                FieldItem lItem = new FieldItem();
                lItem.Text = ((datafelde)des.Avfield[i]).Name;
                lItem.m_FieldName = ((datafelde)des.Avfield[i]).Feldname;
                lItem.m_ValueGUID = ((datafelde)des.Avfield[i]).GuidValue;
                lItem.fieldType = ((datafelde)des.Avfield[i]).fieldType;
                lItem.valueType = ((datafelde)des.Avfield[i]).valueType;
                fieldsListView.Items.Add(lItem);
            }
            for (int i = 0; i < des.Avgrid.Count; i++)
            {
                // Tables are listed by name only.
                tablesListView.Items.Add(((datasubtable)des.Avgrid[i]).Name);
            }

            //Draw Labels
            for (int i = 0; i < des.Obdesign.Count; i++)
            {
                // If drawing an element throws, the same type dispatch runs once more for it; a
                // second exception leaves the constructor.
                try
                {
                    if (des.Obdesign[i].CouD.Type == 2)
                        DrawPicture(des.Obdesign[i].CouD);
                    else
                        if (des.Obdesign[i].CouD.Type == 8)
                        {
                            DrawBarcode(des.Obdesign[i].CouD);
                        }
                        else
                        {
                            DrawLabel(des.Obdesign[i].CouD);
                        }
                }
                catch
                {
                    if (des.Obdesign[i].CouD.Type == 2)
                        DrawPicture(des.Obdesign[i].CouD);
                    else
                        if (des.Obdesign[i].CouD.Type == 8)
                        {
                            DrawBarcode(des.Obdesign[i].CouD);
                        }
                        else
                        {
                            DrawLabel(des.Obdesign[i].CouD);
                        }
                }
            }
            
            // savedes ends up false after loading an existing design and true after starting a new
            // one.
            savedes = false;
            fillTextAComboBox();

            FillItemsListBox();
            
            savedes = false;

            // The size boxes are filled before pagePanel is set from the design again; the second
            // assignment puts back the page size in case the designer layout changed pagePanel in
            // between.
            pageHeightBox.Text = pagePanel.Height.ToString(); pageWidthBox.Text = pagePanel.Width.ToString();
            pagePanel.Width = des.Pagewidth; pagePanel.Height = des.Pagehieght;

            itemTextBox.Leave += new System.EventHandler(this.itemTextBox_Leave);
            
            pageGraphics.Dispose();
            pageGraphics = pagePanel.CreateGraphics();
		}

        /// <summary>
        /// Starts a new design of width by height pixels. fieldsArray fills the field list and is
        /// kept in m_Fielsd. tablesArray is optional and may be null. Type goes to m_DesigneType
        /// and addLabelWithValue goes to m_AddLabelWithValue.
        /// </summary>
        public CouponDesign(System.Guid reportGUID, int width, int height,ArrayList fieldsArray,
            ArrayList tablesArray = null,int Type = 0,bool addLabelWithValue=true)
        {
                
            m_AddLabelWithValue = addLabelWithValue;
            m_DesigneType = Type;
            reportGuid = reportGUID;
            m_Fielsd = fieldsArray;
            cm = new ContextMenu();
            // Both branches leave designguid equal to reportGUID, so an empty GUID stays empty.
            if (reportGUID == System.Guid.Empty)
            {
                designguid = Guid.Empty;
            }
            else
                designguid = reportGUID;
            //
            // Required for Windows Form Designer support
            //
            selectedlabels = new ArrayList();
            selectedpic = new ArrayList();
            Pic_al = new ArrayList();
            Text_al = new ArrayList();
            PCM = new ContextMenu();
            Delete_AL = new ArrayList();
            // Only this constructor adds the Delete and Properties entries to PCM. Their texts
            // come from GetString.
            PCM.MenuItems.Add(GetString("Delete"), new EventHandler(Delete_Click));
            PCM.MenuItems.Add(GetString("Properties"), new EventHandler(Properties_Click));
            InitializeComponent();

            // Here the tags tell Save from SaveAs; the loading constructor uses Cancel and Ok
            // instead.
            saveButton.Tag = "Save";
            saveAsButton.Tag = "SaveAs";
            PropTabControl.TabPages.Remove(columnsTabPage);
            BarcodeProp_SetDefault();
            // pageGraphics is made before pagePanel is resized, and it is made again at the end of
            // the constructor to match the final size.
            pageGraphics = pagePanel.CreateGraphics();


            // ob1 starts as a fresh design object. Its Avgrid list is replaced by tablesArray
            // further down.
            ob1 = new DataAccess.disghnclass();
            ob1.Avgrid = new ArrayList();


            fieldsListView.Items.Clear();
            for (int i = 0; i < fieldsArray.Count; i++)
            {
                FieldItem lItem = new FieldItem();
                lItem.Text = ((datafelde)fieldsArray[i]).Name;
                lItem.m_FieldName = ((datafelde)fieldsArray[i]).Feldname;
                lItem.m_ValueGUID = ((datafelde)fieldsArray[i]).GuidValue;
                lItem.fieldType = ((datafelde)fieldsArray[i]).fieldType;
                lItem.valueType = ((datafelde)fieldsArray[i]).valueType;
                fieldsListView.Items.Add(lItem);
            }

            fillTextAComboBox();
            
            // The page size and rulers are set after the field list is filled, using the same
            // ruler formula as the loading constructor.
            pagePanel.Width = width; pagePanel.Height = height;
            topRuler.Width = pagePanel.Width + panel2.Location.X + pagePanel.Location.X + 10;
            leftRuler.Height = pagePanel.Height + panel2.Location.Y;
            
            savedes = true;
            pageHeightBox.Text = pagePanel.Height.ToString(); pageWidthBox.Text = pagePanel.Width.ToString();

            itemTextBox.Leave += new System.EventHandler(this.itemTextBox_Leave);

            // ob1.Avgrid takes tablesArray even when it is null; only the filling of the list view
            // is guarded.
            ob1.Avgrid = tablesArray;
            if (tablesArray != null)
            {
                for (int i = 0; i < tablesArray.Count; i++)
                {
                    DataAccess.datasubtable table = (datasubtable)tablesArray[i];
                    tablesListView.Items.Add(table.Name);
                }
            }

            FillItemsListBox();
            pageGraphics.Dispose();
            pageGraphics = pagePanel.CreateGraphics();
        }

        /// <summary>
        /// Rebuilds the list of fixed item kinds. Each FieldItem pairs the text from GetString with
        /// a fixed key such as "Barcode" or "PageNumber", so the key does not change whatever
        /// GetString returns. Clearing first means a repeat call does not double the entries.
        /// </summary>
        private void FillItemsListBox()
        {
            itemsListBox.Items.Clear();
            
            itemsListBox.Items.Add(new FieldItem( GetString("Picture"), "Picture"));
            itemsListBox.Items.Add(new FieldItem(GetString("Text"), "Text"));
            itemsListBox.Items.Add(new FieldItem(GetString("BarCode"),"Barcode"));
            itemsListBox.Items.Add(new FieldItem(GetString("EAN"), "EAN"));
			itemsListBox.Items.Add(new FieldItem(GetString("PrintingDate"),"PrintingDate"));
			itemsListBox.Items.Add(new FieldItem(GetString("PrintingTime"), "PrintingTime"));
			itemsListBox.Items.Add(new FieldItem(GetString("CurrentUser"), "CurrentUser"));
			itemsListBox.Items.Add(new FieldItem(GetString("CurrentUserCode"), "CurrentUserCode"));
			itemsListBox.Items.Add(new FieldItem(GetString("PageNumber"), "PageNumber"));
			itemsListBox.Items.Add(new FieldItem(GetString("PagesCount"), "PagesCount"));
        }

		/// <summary>
		/// Supplies the topic id "30" through the base form's override.
		/// </summary>
		public  override void  settopicId()
		{
			TopicId="30";
		}

        /// <summary>
        /// Static wrapper that lets callers outside the form look up text through GetString.
        /// </summary>
        public static string getName(string fieldName)
        {
            return GetString(fieldName);
        }

        private void Delete_Click(object sender, System.EventArgs e)
        {
            del();
        }

        /// <summary>
        /// Removes each selected element from the page. A selected label at (10, 20) sized 50 by 15
        /// has its outline erased by a white rectangle at (9, 19) sized 51 by 16, one pixel outside
        /// the control. Each element's data row, refreshed with its last geometry by
        /// GetDataFromObject, is added to Delete_AL before the element's pairing entry leaves
        /// Text_al or Pic_al.
        /// </summary>
        public void del()
        {
            for (int i = 0; i < selectedlabels.Count; i++)
            {

                // The Label cast is the first step that can fail. An entry that is not a Label is
                // handled as a DataGridView instead, and no step of the try block has run by then.
                try
                {
                    pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1,
               ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                    pagePanel.Controls.Remove((System.Windows.Forms.Label)selectedlabels[i]);
                    Delete_AL.Add(GetDataFromObject((System.Windows.Forms.Label)selectedlabels[i]));
                    Text_al.Remove(getcouponobjectfromO((System.Windows.Forms.Label)selectedlabels[i]));
                }
                catch
                {
                    pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y - 1,
               ((System.Windows.Forms.DataGridView)selectedlabels[i]).Width + 1, ((System.Windows.Forms.DataGridView)selectedlabels[i]).Height + 1);
                    pagePanel.Controls.Remove((System.Windows.Forms.DataGridView)selectedlabels[i]);
                    Delete_AL.Add(GetDataFromObject((System.Windows.Forms.DataGridView)selectedlabels[i]));
                    Text_al.Remove(getcouponobjectfromO((System.Windows.Forms.DataGridView)selectedlabels[i]));
                }
            }
            selectedlabels.Clear();

            for (int i = 0; i < selectedpic.Count; i++)
            {
                pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.X - 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Location.Y - 1,
               ((System.Windows.Forms.PictureBox)selectedpic[i]).Width + 1, ((System.Windows.Forms.PictureBox)selectedpic[i]).Height + 1);
                pagePanel.Controls.Remove((System.Windows.Forms.PictureBox)selectedpic[i]);
                Delete_AL.Add(GetDataFromObject((System.Windows.Forms.PictureBox)selectedpic[i]));
                Pic_al.Remove(getcouponobjectfromO((System.Windows.Forms.PictureBox)selectedpic[i]));
            }
            selectedpic.Clear();

            // Both selection lists were cleared just above, so this test is false and every
            // alignment and spacing button ends up disabled.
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

        /// <summary>
        /// Finds the pairing entry whose Obj is the given control by reference, searching pictures
        /// first and then texts. When nothing matches, it returns a new empty CouponObjectData
        /// rather than null.
        /// </summary>
        private DataAccess.CouponObjectData getcouponobjectfromO(object obj)
        {
            foreach (DataAccess.CouponObjectData ob in Pic_al)
            {
                if (ob.Obj == obj)
                    return ob;
            }
            foreach (DataAccess.CouponObjectData ob in Text_al)
            {
                if (ob.Obj == obj)
                    return ob;
            }

            return new CouponObjectData();
        }

        /// <summary>
        /// Finds the pairing entry for a control and writes the control's current size and location
        /// into the entry's data row before returning it, so the row reflects the latest drag or
        /// resize. Labels also store their font name, their font size and their background colour
        /// as an ARGB int. Returns null when the control is in neither list.
        /// </summary>
        private DataAccess.CouponDataRow GetDataFromObject(object Obj)
        {
            foreach (DataAccess.CouponObjectData ob in Pic_al)
            {
                if (ob.Obj == Obj)
                {
                    ob.CouD.H = ((System.Windows.Forms.PictureBox)Obj).Size.Height;
                    ob.CouD.W = ((System.Windows.Forms.PictureBox)Obj).Size.Width;
                    ob.CouD.X = ((System.Windows.Forms.PictureBox)Obj).Location.X;
                    ob.CouD.Y = ((System.Windows.Forms.PictureBox)Obj).Location.Y;

                    return ob.CouD;
                }
            }
            foreach (DataAccess.CouponObjectData ob in Text_al)
            {
                if (ob.Obj == Obj)
                {
                    // A Text_al entry that is not a Label fails the first cast and is treated as a
                    // DataGridView, which gets its geometry only.
                    try
                    {
                        ob.CouD.H = ((System.Windows.Forms.Label)Obj).Size.Height;
                        ob.CouD.W = ((System.Windows.Forms.Label)Obj).Size.Width;
                        ob.CouD.X = ((System.Windows.Forms.Label)Obj).Location.X;
                        ob.CouD.Y = ((System.Windows.Forms.Label)Obj).Location.Y;
                        ob.CouD.FontName = ((System.Windows.Forms.Label)Obj).Font.Name;
                        ob.CouD.FontSiza = ((System.Windows.Forms.Label)Obj).Font.Size;
                        ob.CouD.BackColor = ((System.Windows.Forms.Label)Obj).BackColor.ToArgb();
                    }
                    catch
                    {
                        ob.CouD.H = ((System.Windows.Forms.DataGridView)Obj).Size.Height;
                        ob.CouD.W = ((System.Windows.Forms.DataGridView)Obj).Size.Width;
                        ob.CouD.X = ((System.Windows.Forms.DataGridView)Obj).Location.X;
                        ob.CouD.Y = ((System.Windows.Forms.DataGridView)Obj).Location.Y;
                    }
                    return ob.CouD;
                }
            }
            return null;
        }

        /// <summary>
        /// Brings the item property page to the front of the property tab control.
        /// </summary>
        private void Properties_Click(object sender, System.EventArgs e)
        {
            PropTabControl.SelectedTab = itemTabPage;
        }

        /// <summary>
        /// Codes 0 to 8 run row by row over top, middle and bottom, each with left, centre and
        /// right. Code 5 is row 5/3 = 1 (middle) and column 5%3 = 2 (right), which gives
        /// MiddleRight. Codes 9, 10 and 11 give TopCenter, MiddleCenter and BottomCenter. Any other
        /// value leaves TextAlign as it was.
        /// </summary>
        private void setAlignment(System.Windows.Forms.Label t, int TextAlign)
        {
            if (TextAlign == 0)
                t.TextAlign = System.Drawing.ContentAlignment.TopLeft;


            if (TextAlign == 1)
                t.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            if (TextAlign == 2)
                t.TextAlign = System.Drawing.ContentAlignment.TopRight;


            if (TextAlign == 3)
                t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            if (TextAlign == 4)
                t.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            if (TextAlign == 5)
                t.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            if (TextAlign == 6)
                t.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

            if (TextAlign == 7)
                t.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            if (TextAlign == 8)
                t.TextAlign = System.Drawing.ContentAlignment.BottomRight;

            if (TextAlign == 9)
                t.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            if (TextAlign == 10)
                t.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            if (TextAlign == 11)
                t.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

        }


        private int indx = 0;
        private System.Collections.ArrayList columns = new ArrayList();

		/// <summary>
		/// The dragging flags record which list started the drag; this one is the field list. An empty
		/// list starts no drag.
		/// </summary>
		private void fieldsListView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			draggingField=true;
			draggingTable=false;
			draggingItem=false;
			if(fieldsListView.Items.Count==0) return;
			// The list view itself, not a chosen item, is handed to DoDragDrop as the drag data,
			// with every drop effect allowed.
			this.DoDragDrop(sender,DragDropEffects.All);
		}

        /// <summary>
        /// Holds the fieldsArray given to the new-design constructor.
        /// </summary>
        public System.Collections.ArrayList m_Fielsd = new ArrayList();

		/// <summary>
		/// Handles a mouse press on a label. A press on the label's last pixel column (e.X = 99
		/// when the width is 100) sets the resize flags and keeps the press point. Any other press
		/// updates the selection, reads the label's data row and records the press point.
		/// </summary>
		public void Text_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
			colorGroupBox.Visible=true;
			if(e.X+1==0 | e.X+1==((System.Windows.Forms.Label)sender).Width)
			{
				mousedown=true;
				mousemo=true;
				PrevX=e.X;
				PrevY=e.Y;
			}
			else
			{
				bool op=true;
				// Ctrl-click adds the label to the selection and outlines it in black. A label
				// that is already selected is left as it is.
				if((Control.ModifierKeys&Keys.Control)==Keys.Control)
				{
					for(int h=0;h<selectedlabels.Count;h++)
					{
						if(sender==selectedlabels[h])
						{
							op=false;
							break;
						}
					}
					if(op)
					{
						selectedlabels.Add(sender);
						pageGraphics.DrawRectangle(System.Drawing.Pens.Black,((System.Windows.Forms.Label)sender).Location.X-1,((System.Windows.Forms.Label)sender).Location.Y-1,
							((System.Windows.Forms.Label)sender).Width+1,((System.Windows.Forms.Label)sender).Height+1);
						op=false;

					}
					mousedown=true;
				}
				else
				{
					// A plain click on a label that is already selected keeps the whole selection
					// unchanged.
					bool op2=false;
					for(int w=0;w<selectedlabels.Count;w++)
					{
						if(sender==selectedlabels[w])
						{
							op2=true;
							mousedown=true;
							break;
						}
					}
					// Otherwise every current outline is erased in white, both lists are cleared,
					// and the clicked label alone is selected and outlined.
					if(!op2)
					{
						for(int i=0;i<selectedlabels.Count;i++)
						{
							// Entries of selectedlabels may be DataGridViews. A failed Label cast
							// falls through to drawing the DataGridView's outline.
							try
							{
								pageGraphics.DrawRectangle(System.Drawing.Pens.White,((System.Windows.Forms.Label)selectedlabels[i]).Location.X-1,((System.Windows.Forms.Label)selectedlabels[i]).Location.Y-1,
									((System.Windows.Forms.Label)selectedlabels[i]).Width+1,((System.Windows.Forms.Label)selectedlabels[i]).Height+1);
							}catch
							{
								pageGraphics.DrawRectangle(System.Drawing.Pens.White,((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.X-1,((System.Windows.Forms.DataGridView)selectedlabels[i]).Location.Y-1,
									((System.Windows.Forms.DataGridView)selectedlabels[i]).Width+1,((System.Windows.Forms.DataGridView)selectedlabels[i]).Height+1);
							}

						}
						
						for(int i=0;i<selectedpic.Count;i++)
						{
							pageGraphics.DrawRectangle(System.Drawing.Pens.White,((System.Windows.Forms.PictureBox)selectedpic[i]).Location.X-1,((System.Windows.Forms.PictureBox)selectedpic[i]).Location.Y-1,
								((System.Windows.Forms.PictureBox)selectedpic[i]).Width+1,((System.Windows.Forms.PictureBox)selectedpic[i]).Height+1);
						}
						selectedlabels.Clear();
						selectedpic.Clear();
						selectedlabels.Add(sender);
						mousedown=true;
						pageGraphics.DrawRectangle(System.Drawing.Pens.Black,((System.Windows.Forms.Label)sender).Location.X-1,((System.Windows.Forms.Label)sender).Location.Y-1,
							((System.Windows.Forms.Label)sender).Width+1,((System.Windows.Forms.Label)sender).Height+1);
					}
				}
                // The element's data row sets ObjectType: code 1 gives "text", 3 gives "emp", 4
                // "colN", 5 "colV", 6 "dTable" and 7 "cTable". Other codes, such as 2 or 8, leave
                // ObjectType as it was.
                CouponD = this.GetDataFromObject(sender);
                switch (CouponD.Type)
                {
                    case 1:
                        ObjectType = "text";
                        break;
                    case 3:
                        ObjectType = "emp";
                        break;
                    case 4:
                        ObjectType = "colN";
                        break;
                    case 5:
                        ObjectType = "colV";
                        break;
                    case 6:
                        ObjectType = "dTable";
                        break;
                    case 7:
                        ObjectType = "cTable";
                        break;
                }
				// LabelBox keeps the pressed label, and PrevX and PrevY keep the press point
				// inside it.
				LabelBox=((System.Windows.Forms.Label)sender);
				
				PrevX=e.X;
				PrevY=e.Y;
			}
			// The alignment and spacing buttons are enabled only when at least two labels or grids
			// and no pictures are selected. A single label, or any selected picture, disables them
			// all.
			if(selectedlabels.Count>1 && selectedpic.Count==0)
			{
				this.AlignBottoms.Enabled=true;
				this.AlignCenter.Enabled=true;
				this.AlignTops.Enabled=true;
				this.AlignRight.Enabled=true;
				this.AlignLeft.Enabled=true;
				this.MakeSameHeight.Enabled=true;
				this.MakeSameWidth.Enabled=true;
				this.MakeSameSize.Enabled=true;
				this.Increasehorizontalspacing.Enabled=true;
				this.Increaseverticalspacing.Enabled=true;
				this.decreasehorizontalspacing.Enabled=true;
				this.decreaseverticalspacing.Enabled=true;
				this.removehorizspacing.Enabled=true;
				this.removeverticalspacing.Enabled=true;
				this.AlignMiddles.Enabled=true;
			}
			else
			{
				this.AlignBottoms.Enabled=false;
				this.AlignCenter.Enabled=false;
				this.AlignTops.Enabled=false;
				this.AlignRight.Enabled=false;
				this.AlignLeft.Enabled=false;
				this.MakeSameHeight.Enabled=false;
				this.MakeSameWidth.Enabled=false;
				this.MakeSameSize.Enabled=false;
				this.Increasehorizontalspacing.Enabled=false;
				this.Increaseverticalspacing.Enabled=false;
				this.decreasehorizontalspacing.Enabled=false;
				this.decreaseverticalspacing.Enabled=false;
				this.removehorizspacing.Enabled=false;
				this.removeverticalspacing.Enabled=false;
				this.AlignMiddles.Enabled=false;
			}
		}

        private const int startingVRoll = 0;
        private const int startingHRoll = 0;
        private bool mouseselect;
        private bool doyouwanttosave;
        private int k;
        /// <summary>
        /// Mouse position within the pressed control at the last accepted mouse down, set by
        /// Text_MouseDown.
        /// </summary>
        private int PrevX;
        private int PrevY;
        private int sPrevX;
        private int sPrevY;
        private int sPrev1;
        private int sPrevY1;
        private int wPrevX;
        private int hPrevY;
        private int b;
        private int y;
        private bool drawingBand;
        /// <summary>
        /// Pairing entries for pictures; each CouponObjectData links a control (Obj) to its data
        /// row (CouD).
        /// </summary>
        private ArrayList Pic_al;
        /// <summary>
        /// Pairing entries for labels and data grids, searched after Pic_al.
        /// </summary>
        private ArrayList Text_al;

        private System.Windows.Forms.PictureBox PicBox;
        private System.Windows.Forms.DataGridView datagrid;
        private System.Windows.Forms.Label LabelBox;

        /// <summary>
        /// Context menu whose Delete and Properties entries are added only by the new-design
        /// constructor.
        /// </summary>
        private ContextMenu PCM;
	
        /// <summary>
        /// Design GUID, equal to the reportGUID passed to the new-design constructor.
        /// </summary>
        public System.Guid designguid;

		private object selectedfirst=null;

		private bool draggingField = false;
		/// <summary>
		/// mousedown is set whenever Text_MouseDown accepts a press. mousemo is set only for a
		/// press on the label's edge column.
		/// </summary>
		private bool mousedown =false;
		private bool mousemo = false;
		private bool yy=false;
		private DataAccess.CouponDataRow CData;
		private DataAccess.CouponDataRow CData2;
		private object selectedlast=null;
		/// <summary>
		/// Design object, either passed in by the loading constructor or created fresh by the other
		/// constructor.
		/// </summary>
		public DataAccess.disghnclass ob1;
		private ArrayList avfield;
		private ArrayList avgrid;
		
		private Rectangle band;

		/// <summary>
		/// Page size in pixels, taken from the loaded design.
		/// </summary>
		private int pageheight;
		private Guid reportGuid;
		private int pagewidth;

        /// <summary>
        /// Data rows of deleted elements, each captured with its last geometry by del.
        /// </summary>
        private ArrayList Delete_AL;
		/// <summary>
		/// Together with draggingField, these flags record which list a drag started from; a press
		/// on the field list sets draggingField and clears these two.
		/// </summary>
		private bool draggingItem=false;
		private bool draggingTable=false;
		private bool layoutAccepted=false;
        private ContextMenu cm;
        /// <summary>
        /// Kind string chosen from the data row's type code in Text_MouseDown.
        /// </summary>
        private string ObjectType = "";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox Y;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox X;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ListView tablesListView;
        
        private System.Windows.Forms.ListView fieldsListView;
		private System.Windows.Forms.ListBox itemsListBox;

        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox textGroupBox;
        private System.Windows.Forms.TextBox itemTextBox;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button fontButton;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox ValueFComboBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox TextAComboBox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox colorGroupBox;
        private System.Windows.Forms.Panel Colorpanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox H;
        private System.Windows.Forms.TextBox W;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label RightLabel;
        private System.Windows.Forms.Label LeftLabel;
        private System.Windows.Forms.Label DownLabel;
        private System.Windows.Forms.Label TopLabel;
        private System.Windows.Forms.NumericUpDown BorderWidth;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button BorderDown;
        private System.Windows.Forms.Button BorderUp;
        private System.Windows.Forms.Button BorderLeft;
        private System.Windows.Forms.Button BorderRight;
        private System.Windows.Forms.Panel pagePanel;
        
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel leftRuler;
        private System.Windows.Forms.Panel topRuler;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button AlignCenter;
        private System.Windows.Forms.Button removeverticalspacing;
        private System.Windows.Forms.Button decreaseverticalspacing;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Button Increaseverticalspacing;
        private System.Windows.Forms.Button decreasehorizontalspacing;
        private System.Windows.Forms.Button removehorizspacing;
        private System.Windows.Forms.Button Increasehorizontalspacing;
        private System.Windows.Forms.Button MakeSameHeight;
        private System.Windows.Forms.Button MakeSameWidth;
        private System.Windows.Forms.Button MakeSameSize;
        private System.Windows.Forms.Button AlignBottoms;
        private System.Windows.Forms.Button AlignMiddles;
        private System.Windows.Forms.Button AlignRight;
        private System.Windows.Forms.Button AlignTops;
        private System.Windows.Forms.Button AlignLeft;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.TextBox pageWidthBox;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox pageHeightBox;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel Header;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button saveAsButton;
        private System.Windows.Forms.Panel Fill;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.TabControl PropTabControl;
        private System.Windows.Forms.TabPage itemTabPage;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cbRotateFlip;
        private System.Windows.Forms.Label lblLabelLocation;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cbLabelLocation;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnBackColor;
        private ComboBox cbBarcodeAlign;
        private Button btnForeColor;
        private CheckBox chkGenerateLabel;
        private Label label27;
        private ComboBox cbEncodeType;
        private ErrorProvider errorProvider1;
        private TabPage EantabPage;
        private ListBox listBox2;
        private ListBox listBox1;
        private Label label28;
        private TabPage columnsTabPage;
        private Button DownColButton;
        private Button UpColButton;
        private ListView ColDetailListView;
        private ColumnHeader columnHeader1;
        private Button PropColButton;
        private Button DeleteColButton;
        private Button AddNewColButton;
        /// <summary>
        /// False after the loading constructor and true after the new-design constructor.
        /// </summary>
        bool savedes = true;

        /// <summary>
        /// Taken from the addLabelWithValue argument of the new-design constructor, and true
        /// otherwise.
        /// </summary>
        public bool m_AddLabelWithValue=true;
    }
}
