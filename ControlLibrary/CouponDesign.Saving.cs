/*
 * Persists the designer's layout in one of two ways, chosen by savedes: either it packs the page
 * size and every element into ob1 and closes the form, or it writes element rows and column rows
 * through AttendanceParamData. Each element in Pic_al and Text_al pairs a live control (Obj) with
 * its data row (CouD). Saving first copies the control's position, size, font, colour and border
 * back into that row. saveButton_Click sends a first save that has no designguid through SaveAs,
 * which gets a guid from a NewDesign dialog, re-parents all rows to it and then calls SaveDes. The
 * drag-enter handler accepts any drag as a move.
 */
using DataAccess;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        /// <summary>
        /// Reads the current state of the controls, so it must run while they are still on the
        /// form. Text_al elements are either Labels or DataGridViews, and which cast succeeds tells
        /// them apart.
        /// </summary>
        private void SaveDes() 
        {
            if(!savedes)
            {
                // The page size is read from pagePanel, as the other mode stores it: pageHeightBox and
                // pageWidthBox may hold text their Leave handlers turned down.
                ob1.Pagehieght = pagePanel.Height;
                ob1.Pagewidth = pagePanel.Width;
                // Cleared before refilling, so repeated saves do not stack duplicate nodes.
                // Pictures go in first, then text elements, and that sets the node order.
                ob1.Obdesign.Clear();

                // Picture rows are handed over with whatever geometry their CouD already holds.
                foreach (DataAccess.CouponObjectData obj in Pic_al)
                {
                    ob1.Obdesign.AddNode(obj);
                }

                foreach (DataAccess.CouponObjectData obj in Text_al)
                {
                    // The Label cast is tried first. An element whose Obj is not a Label throws an
                    // InvalidCastException on that first cast and falls through to the
                    // DataGridView mapping.
                    try
                    {
                        obj.CouD.X = ((Label)obj.Obj).Location.X;
                        obj.CouD.Y = ((Label)obj.Obj).Location.Y;
                        obj.CouD.H = ((Label)obj.Obj).Height;
                        obj.CouD.W = ((Label)obj.Obj).Width;
                        obj.CouD.FontName = ((Label)obj.Obj).Font.Name;
                        obj.CouD.FontSiza = ((Label)obj.Obj).Font.Size;
                        obj.CouD.BackColor = ((Label)obj.Obj).BackColor.ToArgb();
                        // Only type 1 elements take their text from the Label; other types keep
                        // the StrValue already in the row.
                        if (obj.CouD.Type == 1)
                        {
                            obj.CouD.StrValue = ((Label)obj.Obj).Text;
                        }
                        // A FixedSingle border sets all four border flags to 1. Other styles leave
                        // the flags as they were, so a border is never cleared here.
                        if (((Label)obj.Obj).BorderStyle == BorderStyle.FixedSingle)
                        {
                            obj.CouD.BorderBottom = obj.CouD.BorderLeft = obj.CouD.BorderRight = obj.CouD.BorderTop = 1;
                        }
                        // Tag holds the border width as a boxed int; a null Tag leaves BorderWidth
                        // unchanged.
                        if (((Label)obj.Obj).Tag != null && ((Label)obj.Obj).Tag != "")
                        {
                            obj.CouD.BorderWidth = (int)((Label)obj.Obj).Tag;
                        }
                    }catch
                    {
                        // Grid elements get the same mapping except StrValue, which is left
                        // untouched.
                        obj.CouD.X = ((DataGridView)obj.Obj).Location.X;
                        obj.CouD.Y = ((DataGridView)obj.Obj).Location.Y;
                        obj.CouD.H = ((DataGridView)obj.Obj).Height;
                        obj.CouD.W = ((DataGridView)obj.Obj).Width;
                        obj.CouD.FontName = ((DataGridView)obj.Obj).Font.Name;
                        obj.CouD.FontSiza = ((DataGridView)obj.Obj).Font.Size;
                        obj.CouD.BackColor = ((DataGridView)obj.Obj).BackColor.ToArgb();
                        if (((DataGridView)obj.Obj).BorderStyle == BorderStyle.FixedSingle)
                        {
                            obj.CouD.BorderBottom = obj.CouD.BorderLeft = obj.CouD.BorderRight = obj.CouD.BorderTop = 1;
                        }
                        if (((DataGridView)obj.Obj).Tag != null && ((DataGridView)obj.Obj).Tag != "")
                        {
                            obj.CouD.BorderWidth = (int)((DataGridView)obj.Obj).Tag;
                        }
                    }
                    this.ob1.Obdesign.AddNode(obj);
                }
                // layoutAccepted tells the caller that a layout was handed back in ob1.
                layoutAccepted = true;
                this.Close();
            }
            else 
            {
                // Runs before any row is written. The order is: details for designguid, the page
                // size, rows queued in Delete_AL, picture rows, then text rows.
                DataAccess.AttendanceParamData.DelCouponDetails(designguid);

                // An empty reportGuid skips storing the pagePanel size, so only the element rows are
                // saved.
                if (reportGuid != System.Guid.Empty)
                    DataAccess.AttendanceParamData.updatDesigndetail(pagePanel.Width, pagePanel.Height, reportGuid);

                // Rows queued in Delete_AL are only deleted here and never re-inserted.
                foreach (DataAccess.CouponDataRow obj in Delete_AL)
                {
                    DataAccess.AttendanceParamData.Deletedesigndetail(obj);
                }



                foreach (DataAccess.CouponObjectData obj in Pic_al)
                {

                    // Pictures carry only position and size; font, colour and border fields are
                    // not read from a PictureBox.
                    obj.CouD.X = ((PictureBox)obj.Obj).Location.X;
                    obj.CouD.Y = ((PictureBox)obj.Obj).Location.Y;
                    obj.CouD.H = ((PictureBox)obj.Obj).Height;
                    obj.CouD.W = ((PictureBox)obj.Obj).Width;

                    // Each row is written as a delete followed by an insert, so a stored element
                    // and a new one go through the same path.
                    DataAccess.AttendanceParamData.Deletedesigndetail(obj.CouD);
                    DataAccess.AttendanceParamData.Insertnewdesigndetail(obj.CouD);

                }

                foreach (DataAccess.CouponObjectData obj in Text_al)
                {
                    try
                    {
                        obj.CouD.X = ((Label)obj.Obj).Location.X;
                        obj.CouD.Y = ((Label)obj.Obj).Location.Y;
                        obj.CouD.H = ((Label)obj.Obj).Height;
                        obj.CouD.W = ((Label)obj.Obj).Width;
                        obj.CouD.FontName = ((Label)obj.Obj).Font.Name;
                        obj.CouD.FontSiza = ((Label)obj.Obj).Font.Size;
                        obj.CouD.BackColor = ((Label)obj.Obj).BackColor.ToArgb();
                        if (obj.CouD.Type == 1)
                        {
                            obj.CouD.StrValue = ((Label)obj.Obj).Text;
                        }
                        if (((Label)obj.Obj).BorderStyle == BorderStyle.FixedSingle)
                        {
                            obj.CouD.BorderBottom = obj.CouD.BorderLeft = obj.CouD.BorderRight = obj.CouD.BorderTop = 1;
                        }
                        if (((Label)obj.Obj).Tag != null && ((Label)obj.Obj).Tag != "")
                        {
                            obj.CouD.BorderWidth = (int)((Label)obj.Obj).Tag;
                        }
                    }
                    catch
                    {
                        obj.CouD.X = ((DataGridView)obj.Obj).Location.X;
                        obj.CouD.Y = ((DataGridView)obj.Obj).Location.Y;
                        obj.CouD.H = ((DataGridView)obj.Obj).Height;
                        obj.CouD.W = ((DataGridView)obj.Obj).Width;
                        obj.CouD.FontName = ((DataGridView)obj.Obj).Font.Name;
                        obj.CouD.FontSiza = ((DataGridView)obj.Obj).Font.Size;
                        obj.CouD.BackColor = ((DataGridView)obj.Obj).BackColor.ToArgb();
                        if (((DataGridView)obj.Obj).BorderStyle == BorderStyle.FixedSingle)
                        {
                            obj.CouD.BorderBottom = obj.CouD.BorderLeft = obj.CouD.BorderRight = obj.CouD.BorderTop = 1;
                        }
                        if (((DataGridView)obj.Obj).Tag != null && ((DataGridView)obj.Obj).Tag != "")
                        {
                            obj.CouD.BorderWidth = (int)((DataGridView)obj.Obj).Tag;
                        }
                    }
                    DataAccess.AttendanceParamData.Deletedesigndetail(obj.CouD);
                    DataAccess.AttendanceParamData.Insertnewdesigndetail(obj.CouD);

                    // Type 6 elements also own child column rows, which are rewritten as a whole:
                    // the stored ones are removed and each child is inserted again.
                    if (obj.CouD.Type == 6)
                    {
                        DataAccess.AttendanceParamData.Deletedesigncoldetail(obj.CouD);
                        if (obj.CouD.Children != null)
                        {
                            // Children are renumbered from 0 in list order and given fresh GUIDs.
                            // For example, three columns get Number 0, 1 and 2, and each points to
                            // this row's GUID through Parent_GUID.
                            int i = 0;
                            foreach (DataAccess.CouponDataRow _Child in obj.CouD.Children)
                            {
                                _Child.Parent_GUID = obj.CouD.GUID;
                                _Child.GUID = Guid.NewGuid();
                                _Child.Number = i;
                                DataAccess.AttendanceParamData.InsertnewColDesigndetail(_Child);
                                i++;
                            }
                        }
                    }

                }

                // Cleared once every element is written, so a failure partway still counts as
                // unsaved.
                this.doyouwanttosave = false;
            }
        }

        private void saveButton_Click(object sender, EventArgs e) 
        {
            // The button's Tag picks its role: "Save" saves, and any other value closes without a
            // layout.
            if ((string)saveButton.Tag == "Save")
            {
                // An empty designguid means the design has no guid yet, so SaveAs obtains one
                // first.
                if (designguid == System.Guid.Empty)
                {
                    SaveAs();
                }
                else
                {
                    SaveDes();
                }
            }
            else 
            { 
                // Cancelling clears ob1 and marks the layout as not accepted, so the caller gets
                // nothing back.
                this.Close();
                this.layoutAccepted = false;
                this.ob1 = null;
            }
        }

        private void SaveAs() 
        {
            // m_DesigneType reaches the dialog through obj.id.
            DataAccess.AttendanceParamData.CouponNode obj = new DataAccess.AttendanceParamData.CouponNode();
            obj.id = this.m_DesigneType; 
            NewDesign frmnew = new NewDesign(obj);

            // guidNode is reset after the dialog is built and before it is shown, so a non-empty
            // value afterwards was set while the dialog was open.
            obj.guidNode = System.Guid.Empty;
            frmnew.ShowDialog();

            // With an empty guidNode nothing is saved and the form stays open.
            if (obj.guidNode != System.Guid.Empty)
            {
                // Every row, including those queued for deletion, is re-parented to the new guid
                // before SaveDes writes them.
                foreach (object obj2 in this.Pic_al)
                    ((DataAccess.CouponObjectData)obj2).CouD.Parent_GUID = obj.guidNode;

                foreach (object obj3 in this.Text_al)
                    ((DataAccess.CouponObjectData)obj3).CouD.Parent_GUID = obj.guidNode;

                foreach (object obj4 in this.Delete_AL)
                    ((DataAccess.CouponDataRow)obj4).Parent_GUID = obj.guidNode;


                if (obj.guidNode != System.Guid.Empty)
                {
                    DataAccess.AttendanceParamData.updatDesigndetail(this.pagePanel.Width, this.pagePanel.Height, obj.guidNode);
                }

                // Both guids are set to the new node. SaveDes then works on details under it and
                // stores the page size for it, and the next Save click goes straight to SaveDes.
                this.reportGuid = obj.guidNode;
                this.designguid = obj.guidNode;

                this.SaveDes();
            }
        }

        
        private void allDragEnter(object sender, DragEventArgs e)
        {
            // Every drag over a control that uses this handler is shown as a move, whatever data
            // it carries.
            e.Effect = DragDropEffects.Move;
        }
    }
}
