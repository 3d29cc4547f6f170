/*
 * Lets the user select, move and resize controls on a design panel with the mouse. Pic_MouseMove
 * uses the form's Cursor as its mode. While the button is up it picks a hand or resize cursor from
 * where the pointer sits on a selected picture. While mousedown is set it resizes or moves every
 * control in selectedpic and selectedlabels by the pointer's travel since PrevX and PrevY.
 * Outlines on pageGraphics are painted white before each change and black after, while
 * pagePanel_MouseMove draws the selection band when drawingBand is set, pagePanel_MouseClick
 * routes grid clicks or clears the selection, and label18_MouseClick clears the drag flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

using DataAccess;
using BarcodeLib;

namespace ControlLibrary
{
    public partial class CouponDesign : BaseForm
    {
        /// <summary>
        /// For do action when mouse over over pictures or labels or grid that we put that in CM Aria 
        /// that mouse was down or move and do some thing when mouse be up or down or.....
        /// </summary>
        private void Pic_MouseMove(object sender, MouseEventArgs e)
        {
            #region No mouse Down And No mouse click and No move
            // With the button up, the handler only chooses the cursor, and the cursor set here is
            // what the mouse-down branch below reads to choose between width, height and move.
            if (!mousedown)
            {
               //For show that we can select or not
                bool ex = false;
                // Tests by reference whether sender is in selectedpic. Only selected pictures get
                // the resize cursors, and selectedlabels is not searched here.
                for (int i = 0; i < selectedpic.Count; i++)
                {
                    if (sender == selectedpic[i])
                       ex=true;
                }
               
               //Set Cursor if mouse is on specific part(boundry) of control
               
                if (ex && mouseselect)
                {

                    // Zones for a control 100 by 60: X from 6 to 94 with Y from 6 to 54 gives the
                    // hand cursor. X equal to 97 gives SizeWE for the right edge, X of 1 or -1
                    // gives SizeWE for the left, Y of 1 or -1 gives SizeNS for the top, and Y
                    // equal to 57 gives SizeNS for the bottom. Any other point, such as X 95,
                    // leaves the cursor as it was. The casts require sender to be a PictureBox.
                    if (e.X < ((PictureBox)sender).Width - 5 && e.X > 5 && e.Y < ((PictureBox)sender).Height - 5 && e.Y > 5)
                        Cursor = Cursors.Hand;
                    else if (e.X + 3 == ((PictureBox)sender).Width)
                    {
                        Cursor = Cursors.SizeWE;
                        // mousemo is raised together with each resize cursor, and
                        // label18_MouseClick clears it again.
                        mousemo = true;
                    }
                    else if (e.X + 1 == 0 || e.X - 1 == 0)
                    {
                        Cursor = Cursors.SizeWE;
                        mousemo = true;
                    }
                    else if (e.Y + 1 == 0 || e.Y - 1 == 0)
                    {
                        Cursor = Cursors.SizeNS;
                        mousemo = true;
                    }

                    else if (((PictureBox)sender).Height == e.Y + 3)
                    {
                        Cursor = Cursors.SizeNS;
                        mousemo = true;
                    }
                }
              
            }
            #endregion
            
            #region Mouse Down
            // While the button is held, the current Cursor picks the action: SizeWE changes
            // widths, SizeNS changes heights, SizeNWSE changes both, and anything else moves. Each
            // branch returns, so one action runs per event. That action is applied to every
            // selected picture, label and grid.
            if (mousedown)
            {
               //When we press the mouse button.
                #region Size with X
                if (Cursor == Cursors.SizeWE)
                {
                    // The side of the sender's middle the pointer is on picks the edge. Width / 2
                    // is integer division, so for a width of 101 the right-edge path runs when e.X
                    // is 49 or more, and otherwise the left edge is dragged.
                    if (e.X + 1 >= ((PictureBox)sender).Width / 2)
                    {
                        for (int i = 0; i < selectedpic.Count; i++)
                        {
                            // The outline starts one pixel up and left and spans Width + 1, so for
                            // a control at X 20 with width 50 its lines fall on X 19 and X 70,
                            // just outside the control. It is painted white before the size
                            // changes and black again after.
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            ((PictureBox)selectedpic[i]).Width = ((PictureBox)selectedpic[i]).Width + (e.X - PrevX);
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        }
                        // The same width change goes to selected labels and grids, so a
                        // multi-selection resizes together even though only sender was hit-tested
                        // for the cursor.
                        for (int i = 0; i < selectedlabels.Count; i++)
                        {
                            // selectedlabels can hold both Labels and DataGridViews, so each entry
                            // is type-checked before the cast.
                            if (selectedlabels[i] is System.Windows.Forms.Label)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                                ((System.Windows.Forms.Label)selectedlabels[i]).Width = ((System.Windows.Forms.Label)selectedlabels[i]).Width + (e.X - PrevX);
                                pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);

                            }
                            else
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                ((DataGridView)selectedlabels[i]).Width = ((DataGridView)selectedlabels[i]).Width + (e.X - PrevX);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);

                            }
                        }
                        // The right edge grows in place without moving the control, so e.X keeps
                        // rising with the pointer and PrevX must follow it. With PrevX 97 and e.X
                        // 100 the width grows by 3 and PrevX becomes 100.
                        PrevX = e.X;
                        PrevY = e.Y;

                        return;
                    }
                    else
                    {
                        // Dragging the left edge shifts Location.X by the pointer delta and
                        // shrinks Width by the same amount, so the right edge stays put. A control
                        // at X 20 with width 50 dragged 4 pixels left ends at X 16 with width 54,
                        // still ending at 70.
                        for (int i = 0; i < selectedpic.Count; i++)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i]).Location.X + (e.X - PrevX), ((PictureBox)selectedpic[i]).Location.Y);
                            ((PictureBox)selectedpic[i]).Width = ((PictureBox)selectedpic[i]).Width - (e.X - PrevX);
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        }
                        for (int i = 0; i < selectedlabels.Count; i++)
                        {
                            if (selectedlabels[i] is System.Windows.Forms.Label)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                                ((System.Windows.Forms.Label)selectedlabels[i]).Location = new Point(((System.Windows.Forms.Label)selectedlabels[i]).Location.X + (e.X - PrevX), ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y);
                                ((System.Windows.Forms.Label)selectedlabels[i]).Width = ((System.Windows.Forms.Label)selectedlabels[i]).Width - (e.X - PrevX);
                                pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);

                            }
                            else
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                ((DataGridView)selectedlabels[i]).Location = new Point(((DataGridView)selectedlabels[i]).Location.X + (e.X - PrevX), ((DataGridView)selectedlabels[i]).Location.Y);
                                ((DataGridView)selectedlabels[i]).Width = ((DataGridView)selectedlabels[i]).Width - (e.X - PrevX);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);

                            }
                        }
                        // PrevX is left unchanged here. When sender is among the moved controls,
                        // the next e.X is measured from its shifted location and lands back at the
                        // grab point, so the old PrevX still gives the right delta.
                        return;
                     
                    }
                }
                #endregion

                #region Size with Y
                // Vertical counterpart of the width code: the bottom half of sender grows Height
                // from the bottom edge, and the top half moves Location.Y and shrinks Height.
                if (Cursor == Cursors.SizeNS)
                {
                    // For a height of 60 the bottom-edge path runs when e.Y + 1 is at least 30,
                    // that is for e.Y of 29 or more.
                    if (e.Y + 1 >= ((PictureBox)sender).Height / 2)
                    {
                        for (int i = 0; i < selectedpic.Count; i++)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            ((PictureBox)selectedpic[i]).Height = ((PictureBox)selectedpic[i]).Height + (e.Y - PrevY);
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        }
                        for (int i = 0; i < selectedlabels.Count; i++)
                        {
                            if (selectedlabels[i] is System.Windows.Forms.Label)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                                ((System.Windows.Forms.Label)selectedlabels[i]).Height = ((System.Windows.Forms.Label)selectedlabels[i]).Height + (e.Y - PrevY);
                                pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);

                            }
                            else
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                ((DataGridView)selectedlabels[i]).Height = ((DataGridView)selectedlabels[i]).Height + (e.Y - PrevY);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);

                            }
                        }
                        // The bottom edge grows in place, so e.Y keeps rising with the pointer and
                        // PrevY has to follow it.
                        PrevX = e.X;
                        PrevY = e.Y;

                        return;
                    }
                    else
                    {
                        // A control at Y 40 with height 30 dragged 5 pixels up ends at Y 35 with
                        // height 35, keeping its bottom at 70. PrevY is not updated, for the same
                        // reason as in the left-edge case.
                        for (int i = 0; i < selectedpic.Count; i++)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                            ((PictureBox)selectedpic[i]).Location = new Point(((PictureBox)selectedpic[i]).Location.X, ((PictureBox)selectedpic[i]).Location.Y + (e.Y - PrevY));
                            ((PictureBox)selectedpic[i]).Height = ((PictureBox)selectedpic[i]).Height - (e.Y - PrevY);
                            pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        }
                        for (int i = 0; i < selectedlabels.Count; i++)
                        {
                            if (selectedlabels[i] is System.Windows.Forms.Label)
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                                ((System.Windows.Forms.Label)selectedlabels[i]).Location = new Point(((System.Windows.Forms.Label)selectedlabels[i]).Location.X, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y + (e.Y - PrevY));
                                ((System.Windows.Forms.Label)selectedlabels[i]).Height = ((System.Windows.Forms.Label)selectedlabels[i]).Height - (e.Y - PrevY);
                                pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);

                            }
                            else
                            {
                                pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                                ((DataGridView)selectedlabels[i]).Location = new Point(((DataGridView)selectedlabels[i]).Location.X, ((DataGridView)selectedlabels[i]).Location.Y + (e.Y - PrevY));
                                ((DataGridView)selectedlabels[i]).Height = ((DataGridView)selectedlabels[i]).Height - (e.Y - PrevY);
                                pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);

                            }
                        }
                        return;
                       
                    }
                }
                #endregion

                #region Size with XY
                // With SizeNWSE the pointer delta is added to both Width and Height while Location
                // stays, so the bottom-right corner follows the pointer. A delta of 3 and 2 turns
                // a 50 by 30 control into 53 by 32.
                if (Cursor == Cursors.SizeNWSE)
                {
                    for (int i = 0; i < selectedpic.Count; i++)
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                        ((PictureBox)selectedpic[i]).Width = ((PictureBox)selectedpic[i]).Width + (e.X - PrevX);
                        ((PictureBox)selectedpic[i]).Height = ((PictureBox)selectedpic[i]).Height + (e.Y - PrevY);
                        pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    }
                    for (int i = 0; i < selectedlabels.Count; i++)
                    {
                        if (selectedlabels[i] is System.Windows.Forms.Label)
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                            ((System.Windows.Forms.Label)selectedlabels[i]).Width = ((System.Windows.Forms.Label)selectedlabels[i]).Width + (e.X - PrevX);
                            ((System.Windows.Forms.Label)selectedlabels[i]).Height = ((System.Windows.Forms.Label)selectedlabels[i]).Height + (e.Y - PrevY);
                            pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                        }
                        else
                        {
                            pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                            ((DataGridView)selectedlabels[i]).Width = ((DataGridView)selectedlabels[i]).Width + (e.X - PrevX);
                            ((DataGridView)selectedlabels[i]).Height = ((DataGridView)selectedlabels[i]).Height + (e.Y - PrevY);
                            pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                        }
                    }
                    // Location does not change in this branch, so PrevX and PrevY follow the
                    // pointer as in the right-edge case.
                    PrevX = e.X;
                    PrevY = e.Y;
                    return;
                }
                #endregion 

                #region Move
                // Any other cursor means a move, and every selected control gets the same delta,
                // so their layout is kept. PrevX and PrevY are not updated: when sender is among
                // the moved controls, e stays at the grab point. With PrevX 10, a 4-pixel drag
                // gives e.X 14 and moves the controls by 4, and the next event at rest reads 10
                // again.
                for (int i = 0; i < selectedpic.Count; i++)
                {
                    pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    int a = e.X - PrevX + ((PictureBox)selectedpic[i]).Location.X;
                    int k = e.Y - PrevY + ((PictureBox)selectedpic[i]).Location.Y;
                    ((PictureBox)selectedpic[i]).Location = new Point(a, k);
                    pageGraphics.DrawRectangle(Pens.Black, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                    
                    // The fields are filled from sender rather than from selectedpic[i], so after
                    // the loop they show the sender's values. With no selected pictures they are
                    // not refreshed during a move.
                    CouponD = GetDataFromObject(sender);
                    X.Text = CouponD.X.ToString();
                    Y.Text = CouponD.Y.ToString();
                    H.Text = CouponD.H.ToString();
                    W.Text = CouponD.W.ToString();
                }
                for (int i = 0; i < selectedlabels.Count; i++)
                {

                    // The first statement casts to Label, so for a DataGridView it throws before
                    // anything is drawn or moved, and the catch starts from the grid's untouched
                    // position.
                    try
                    {
                        pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                        int a = e.X - PrevX + ((System.Windows.Forms.Label)selectedlabels[i]).Location.X;
                        int k = e.Y - PrevY + ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y;
                        ((System.Windows.Forms.Label)selectedlabels[i]).Location = new Point(a, k);
                        // The label cast throws for a DataGridView, so the catch block handles
                        // grids; any other control type in selectedlabels would throw again from
                        // the catch and leave the move unfinished.
                        pageGraphics.DrawRectangle(Pens.Black, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                    }

                    catch
                    {
                        // The grid move mirrors the label move: paint the outline white, shift by
                        // the pointer delta, then draw it in black.
                        pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                        int a = e.X - PrevX + ((DataGridView)selectedlabels[i]).Location.X;
                        int k = e.Y - PrevY + ((DataGridView)selectedlabels[i]).Location.Y;
                        ((DataGridView)selectedlabels[i]).Location = new Point(a, k);
                        pageGraphics.DrawRectangle(Pens.Black, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                    }
                }
                #endregion
            }
            #endregion
        
        }

        /// <summary>
        /// When the mouse is clicked on a label the mouse down and move states are reset
        /// </summary>
        private void label18_MouseClick(object sender, MouseEventArgs e)
        {
            // Clearing mousedown stops Pic_MouseMove from resizing or moving on later moves until
            // the flag is set again. mousemo is cleared with it.
            mousedown = false;
            mousemo = false;

        }

        /// <summary>
        /// When we make rectangle we can make selection we use this function    
        /// </summary>
        private void pagePanel_MouseClick(object sender, MouseEventArgs e)
        {
            #region DataGridMouseClick
            // Grid hits are tested against the pointer position converted to panel coordinates,
            // not against e. Every grid containing the point gets table_Click, and any hit skips
            // the selection clearing below.
            bool checkgrid = false;
            foreach (Control ctrl in pagePanel.Controls)
            {
                if (ctrl is DataGridView)
                {

                    if (ctrl.Bounds.Contains(pagePanel.PointToClient(MousePosition)))
                    {
                        // table_Click receives the grid as sender together with this click's
                        // MouseEventArgs.
                        table_Click(ctrl, e);
                        checkgrid = true;
                    }
                }
            }
            if (checkgrid)
                return;
           
            #endregion
            #region ClearAll
            // This is the clearing path: every outline is painted white, both selection lists are
            // emptied and the position and size fields are blanked.
            colorGroupBox.Visible = true;
            for (int i = 0; i < selectedlabels.Count; i++)
            {
                // The Label cast throws for a DataGridView, and the catch paints that grid's
                // outline white through the DataGridView cast instead.
                try
                {
                    pageGraphics.DrawRectangle(Pens.White, ((System.Windows.Forms.Label)selectedlabels[i]).Location.X - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Location.Y - 1, ((System.Windows.Forms.Label)selectedlabels[i]).Width + 1, ((System.Windows.Forms.Label)selectedlabels[i]).Height + 1);
                  
                    // LabelBox is set to null only inside the loops, so when both lists are empty
                    // it keeps its previous value.
                    LabelBox = null;
                }
                catch
                {
                    pageGraphics.DrawRectangle(Pens.White, ((DataGridView)selectedlabels[i]).Location.X - 1, ((DataGridView)selectedlabels[i]).Location.Y - 1, ((DataGridView)selectedlabels[i]).Width + 1, ((DataGridView)selectedlabels[i]).Height + 1);
                }
            }
            // The lists are cleared only after the outlines are erased, because the erasing reads
            // each control's bounds from them.
            selectedlabels.Clear();
            for (int i = 0; i < selectedpic.Count; i++)
            {
                pageGraphics.DrawRectangle(Pens.White, ((PictureBox)selectedpic[i]).Location.X - 1, ((PictureBox)selectedpic[i]).Location.Y - 1, ((PictureBox)selectedpic[i]).Width + 1, ((PictureBox)selectedpic[i]).Height + 1);
                
                LabelBox = null;
            }
            X.Text = "";
            W.Text = "";
            Y.Text = "";
            H.Text = "";
            selectedpic.Clear();
            #endregion
            // With nothing selected, the colour and text groups are enabled, the column list is
            // emptied and the columns tab is taken out of PropTabControl.
            colorGroupBox.Enabled = true;
            textGroupBox.Enabled = true;
            ColDetailListView.Items.Clear();
            PropTabControl.TabPages.Remove(columnsTabPage);
            itemTextBox.Text = "";
        }

        /// <summary>
        /// When mouse is move we draw our rectangle that selected all control that was in rectangle
        /// </summary>
        private void pagePanel_MouseMove(object sender, MouseEventArgs e)
        {
            // Resets the form's cursor whenever the pointer is over the panel, so a Hand or Size
            // cursor chosen by Pic_MouseMove does not carry over. Pic_MouseMove reads this same
            // Cursor to decide its action.
            this.Cursor = Cursors.Arrow;
            #region MouseMove
            // Nothing in these handlers sets drawingBand. While it is false, moving over the panel
            // only resets the cursor.
            if (drawingBand)
            {
                #region Rectangle draw
                // The drag rectangle is normalised for each quadrant, so that band always has a
                // positive width and height. sPrev1 and sPrevY1 store the top-left corner of the
                // last drawn rectangle so that it can be erased.
                if (e.X > sPrevX && e.Y > sPrevY)
                {
                    // Both the last normalised corner (sPrev1, sPrevY1) and the start point are
                    // painted white at the old size, because the last rectangle may have been
                    // drawn from either. This branch leaves sPrev1 and sPrevY1 as they were. Start
                    // 50,40 with pointer 80,70 gives a band at 50,40 sized 30 by 30.
                    pageGraphics.DrawRectangle(Pens.White, sPrev1, sPrevY1, wPrevX, hPrevY);
                    pageGraphics.DrawRectangle(Pens.White, sPrevX, sPrevY, wPrevX, hPrevY);
                    band = new Rectangle(sPrevX, sPrevY, e.X - sPrevX, e.Y - sPrevY);
                    pageGraphics.DrawRectangle(Pens.Black, band);
                    wPrevX = e.X - sPrevX;
                    hPrevY = e.Y - sPrevY;
                }
                else
                {
                    // Outside the down-right quadrant the old rectangle is erased at both possible
                    // corners before the quadrant is chosen.
                    pageGraphics.DrawRectangle(Pens.White, sPrev1, sPrevY1, wPrevX, hPrevY);
                    pageGraphics.DrawRectangle(Pens.White, sPrevX, sPrevY, wPrevX, hPrevY);
                    // If e.X or e.Y equals the start point, none of these branches runs and band
                    // keeps its last value.
                    if (e.X < sPrevX && e.Y < sPrevY)
                    {
                        // Up and left of the start, the pointer is the top-left corner. Start
                        // 50,40 with pointer 30,25 gives a band at 30,25 sized 20 by 15, and
                        // sPrev1, sPrevY1 become 30,25 for the next erase.
                        pageGraphics.DrawRectangle(Pens.White, sPrev1, sPrevY1, wPrevX, hPrevY);
                        band = new Rectangle(e.X, e.Y, sPrevX - e.X, sPrevY - e.Y);
                        pageGraphics.DrawRectangle(Pens.Black, band);
                        wPrevX = sPrevX - e.X;
                        hPrevY = sPrevY - e.Y;
                        sPrev1 = e.X;
                        sPrevY1 = e.Y;
                    }
                    else if (e.X > sPrevX && e.Y < sPrevY)
                    {
                        // Up and right of the start, the left edge stays at the start X and the
                        // top follows the pointer. Start 50,40 with pointer 70,30 gives a band at
                        // 50,30 sized 20 by 10.
                        pageGraphics.DrawRectangle(Pens.White, sPrev1, sPrevY1, wPrevX, hPrevY);
                        band = new Rectangle(sPrevX, e.Y, e.X - sPrevX, sPrevY - e.Y);
                        pageGraphics.DrawRectangle(Pens.Black, band);
                        wPrevX = e.X - sPrevX;
                        hPrevY = sPrevY - e.Y;
                        sPrev1 = sPrevX;
                        sPrevY1 = e.Y;
                    }
                    else if (e.X < sPrevX && e.Y > sPrevY)
                    {
                        // Down and left of the start, the pointer sets the left edge and the start
                        // sets the top. Start 50,40 with pointer 35,60 gives a band at 35,40 sized
                        // 15 by 20.
                        pageGraphics.DrawRectangle(Pens.White, sPrev1, sPrevY1, wPrevX, hPrevY);
                        band = new Rectangle(e.X, sPrevY, sPrevX - e.X, e.Y - sPrevY);
                        pageGraphics.DrawRectangle(Pens.Black, band);
                        wPrevX = sPrevX - e.X;
                        hPrevY = e.Y - sPrevY;
                        sPrev1 = e.X;
                        sPrevY1 = sPrevY;
                    }
                }
                #endregion

                #region check control that are on rectangle
                // Every label, picture and grid on the panel is tested against band on each move.
                // Hits get a black outline and the rest a white one, so the outlines follow the
                // band as it grows or shrinks. This handler only outlines hits and does not add
                // them to selectedpic or selectedlabels.
                foreach (Control ctrl in pagePanel.Controls)
                {
                    if (ctrl is System.Windows.Forms.Label)
                    {

                        // The tests compare the control's right and bottom edges with the
                        // rectangle widened by the control's own size. A control counts as hit
                        // when it overlaps the rectangle. Example: band.X is 100 and band.Width is 50,
                        // and a control 20 wide matches for right edges from 100 to 170.
                        if (ctrl.Location.X + ctrl.Width >= band.X)
                        {
                            if (ctrl.Location.X + ctrl.Width <= band.X + band.Width + ctrl.Width)
                            {

                                if (ctrl.Location.Y + ctrl.Height >= band.Y)
                                {
                                    if (ctrl.Location.Y + ctrl.Height <= band.Y + band.Height + ctrl.Height)
                                    {

                                        pageGraphics.DrawRectangle(Pens.Black, ctrl.Location.X - 1, ctrl.Location.Y - 1, ctrl.Width + 1, ctrl.Height + 1);
                                        // selectedfirst keeps the first control hit. It is filled
                                        // only while it is null, so later hits in this or later
                                        // moves do not replace it.
                                        if (selectedfirst == null)
                                            selectedfirst = ctrl;
                                        // continue skips the white erase below and the remaining
                                        // type checks for this control.
                                        continue;
                                    }

                                }
                            }
                        }
                        // A label outside the band gets a white outline, which erases a black one
                        // left by an earlier, larger band.
                        pageGraphics.DrawRectangle(Pens.White, ctrl.Location.X - 1, ctrl.Location.Y - 1, ctrl.Width + 1, ctrl.Height + 1);
                    }
                    // Pictures use the same overlap test and outline rules as labels.
                    if (ctrl is PictureBox)
                    {
                        if (ctrl.Location.X + ctrl.Width >= band.X)
                        {
                            if (ctrl.Location.X + ctrl.Width <= band.X + band.Width + ctrl.Width)
                            {
                                if (ctrl.Location.Y + ctrl.Height >= band.Y)
                                {
                                    if (ctrl.Location.Y + ctrl.Height <= band.Y + band.Height + ctrl.Height)
                                    {
                                        pageGraphics.DrawRectangle(Pens.Black, ctrl.Location.X - 1, ctrl.Location.Y - 1, ctrl.Width + 1, ctrl.Height + 1);
                                        if (selectedfirst == null)
                                            selectedfirst = ctrl;

                                        continue;
                                    }
                                }
                            }
                        }
                        pageGraphics.DrawRectangle(Pens.White, ctrl.Location.X - 1, ctrl.Location.Y - 1, ctrl.Width + 1, ctrl.Height + 1);
                    }
                    // Grids use the same test. A control of any other type on the panel is neither
                    // outlined nor erased by this loop.
                    if (ctrl is DataGridView)
                    {
                        if (ctrl.Location.X + ctrl.Width >= band.X)
                        {
                            if (ctrl.Location.X + ctrl.Width <= band.X + band.Width + ctrl.Width)
                            {
                                if (ctrl.Location.Y + ctrl.Height >= band.Y)
                                {
                                    if (ctrl.Location.Y + ctrl.Height <= band.Y + band.Height + ctrl.Height)
                                    {
                                        pageGraphics.DrawRectangle(Pens.Black, ctrl.Location.X - 1, ctrl.Location.Y - 1, ctrl.Width + 1, ctrl.Height + 1);
                                        if (selectedfirst == null)
                                            selectedfirst = ctrl;
                                        continue;
                                    }
                                }
                            }
                        }
                        pageGraphics.DrawRectangle(Pens.White, ctrl.Location.X - 1, ctrl.Location.Y - 1, ctrl.Width + 1, ctrl.Height + 1);
                    }
                  
                }
                #endregion
            }
            #endregion

        }
    }
}
