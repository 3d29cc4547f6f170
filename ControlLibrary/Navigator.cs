/*
 * A WinForms user control steps through the rows of one table, keeping the current row's GUID and
 * number in a NavigatorRec. Each button click and the Enter key in the number box run the same
 * steps. BeforNavigate is raised and may cancel. Business.Navigator is asked for the target row. A
 * non-empty GUID is copied into m_NavigatorRec, OnChangeGUID is raised, the number is shown, and
 * State is set. Setting State redraws the buttons and raises OnChangeState. No lookup happens
 * unless OnChangeGUID has a subscriber.
 */
using ControlLibrary;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibrary
{
    public partial class Navigator : UserControl
    {
        /// <summary>
        /// UpdateButtons has no case for DeletedRec or None, so those two states change only the
        /// number box colour and leave button visibility as it was.
        /// </summary>
        public enum NavigatorState
        {
            NewRec,
            FirstRec, // current is First
            LastRec,  // current is Last
            AnyRec,  //  can move First, Prev, Next, Last
            DeletedRec,
            None
        }

        /// <summary>
        /// Raised after m_NavigatorRec already holds the new GUID and number but before the number
        /// box and State are updated, so handlers see the new row with the old State.
        /// </summary>
        public event EventHandler OnChangeGUID;
        public event EventHandler OnChangeState;
        /// <summary>
        /// A handler sets Cancel to true to stop a move before any lookup is made, for example to
        /// keep unsaved edits.
        /// </summary>
        public event CancelEventHandler BeforNavigate;

        /// <summary>
        /// While true, the number box's Leave handler returns at once; it is set only around
        /// button-driven moves.
        /// </summary>
        protected bool ThrowChangeRec = false;

        protected Button m_FirstBtn;
        protected Button m_PrevBtn;
        protected Button m_NextBtn;
        protected Button m_LastBtn;

        protected string m_DataTable;
        protected bool m_WithoutSec;
        /// <summary>
        /// Passed as the filter to every lookup except Goto and Goto_FromCloud, whose number
        /// lookups take only the table and GUID.
        /// </summary>
        protected string m_Where = "";
        /// <summary>
        /// Starts at None, so no button is hidden or shown by UpdateButtons until State is first
        /// assigned.
        /// </summary>
        private NavigatorState m_State = NavigatorState.None;
        protected DataAccess.Navigator.NavigatorRec m_NavigatorRec;

        protected ExtendedTextBox m_NumberEdt;


        /// <summary>
        /// The setter runs every step even when the value is unchanged: buttons are redrawn, NewRec
        /// fetches a fresh number from the database, then OnChangeState fires.
        /// </summary>
        public NavigatorState State
        {
            get { return m_State; }
            set
            {
                m_State = value;
                UpdateButtons();
                if (m_State == NavigatorState.NewRec)
                {
                    SetNewNum();
                }
                if (OnChangeState != null)
                {
                    OnChangeState(this, new EventArgs());
                }
            }
        }

        public string DataTable
        {
            get { return m_DataTable; }
            set { m_DataTable = value; }
        }

        public string Where
        {
            get { return m_Where; }
            set { m_Where = value; }
        }

        public bool WithoutSec
        {
            get { return m_WithoutSec; }
            set { m_WithoutSec = value; }
        }

        public DataAccess.Navigator.NavigatorRec NavigatorRec
        {
            get { return m_NavigatorRec; }
            set { m_NavigatorRec = value; }
        }

        public Navigator()
        {
            InitializeComponent();

            m_NavigatorRec = new DataAccess.Navigator.NavigatorRec();
        }

        public void EmptyRec()
        {
            m_NavigatorRec.Empty();
        }

        /// <summary>
        /// True copies the box's value into the record through GetValueAsInt; false writes the
        /// record's number into the box.
        /// </summary>
        public void RefreshNumber(bool fromInterface)
        {
            if (fromInterface)
            {
                m_NavigatorRec.m_Number = m_NumberEdt.GetValueAsInt();
            }
            else
            {
                m_NumberEdt.Text = m_NavigatorRec.m_Number.ToString();
            }
        }

        /// <summary>
        /// The colour is reset to White first, so leaving NewRec or DeletedRec restores it; NewRec
        /// and LastRec share the same button layout.
        /// </summary>
        public void UpdateButtons()
        {
            m_NumberEdt.BackColor = Color.White;
            if (State == NavigatorState.NewRec)
            {
                m_NumberEdt.BackColor = Color.SkyBlue;
            }
            if (State == NavigatorState.DeletedRec)
            {
                m_NumberEdt.BackColor = Color.Snow;
            }
            switch (State)
            {
                case NavigatorState.NewRec:
                    m_LastBtn.Visible = false;
                    m_NextBtn.Visible = false;
                    m_FirstBtn.Visible = true;
                    m_PrevBtn.Visible = true;
                    break;
                case NavigatorState.FirstRec:
                    m_LastBtn.Visible = true;
                    m_NextBtn.Visible = true;
                    m_FirstBtn.Visible = false;
                    m_PrevBtn.Visible = false;
                    break;
                case NavigatorState.LastRec:
                    m_LastBtn.Visible = false;
                    m_NextBtn.Visible = false;
                    m_FirstBtn.Visible = true;
                    m_PrevBtn.Visible = true;
                    break;
                case NavigatorState.AnyRec:
                    m_LastBtn.Visible = true;
                    m_NextBtn.Visible = true;
                    m_FirstBtn.Visible = true;
                    m_PrevBtn.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Only the number is replaced; the record's GUID is left as it was.
        /// </summary>
        public void SetNewNum()
        {
            m_NavigatorRec.m_Number = DataAccess.DbTools.GetNewNum(DataTable, Where);
            m_NumberEdt.Text = m_NavigatorRec.m_Number.ToString();
        }

        /// <summary>
        /// Returns the stored number, so text typed into the box counts only after Leave or Enter
        /// has copied it.
        /// </summary>
        public long GetCurNum()
        {
            return m_NavigatorRec.m_Number;
        }

        /// <summary>
        /// Valid text is taken into the record; otherwise the box is restored, e.g. typing "12a"
        /// while on row 7 puts "7" back.
        /// </summary>
        private void m_NumberEdt_Leave(object sender, System.EventArgs e)
        {
            if (ThrowChangeRec) return;

            long l = m_NavigatorRec.m_Number;
            if (long.TryParse(m_NumberEdt.Text, out l))
            {
                m_NavigatorRec.m_Number = l;
                return;
            }

            m_NumberEdt.Text = m_NavigatorRec.m_Number.ToString();
        }

        /// <summary>
        /// The components container also holds the ExtendedTextBox, which was constructed with it.
        /// </summary>
        override protected void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Navigator_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Read-only here; it changes through navigation, Goto, EmptyRec or a replaced
        /// NavigatorRec.
        /// </summary>
        public Guid CurrentGUID
        {
            get { return m_NavigatorRec.m_Guid; }
        }

        /// <summary>
        /// The cancel path clears ThrowChangeRec itself because this handler does the work inline
        /// rather than through a Go method.
        /// </summary>
        private void m_FirstBtn_Click(object sender, EventArgs e)
        {

            ThrowChangeRec = true;
            CancelEventArgs ce = new CancelEventArgs();
            ce.Cancel = false;
            if (BeforNavigate != null)
            {
                BeforNavigate(this, ce);
                if (ce.Cancel)
                {
                    ThrowChangeRec = false;
                    return;
                }
            }

            if (OnChangeGUID != null)
            {

                Business.Navigator n = new Business.Navigator();
                DataAccess.Navigator.NavigatorRec nr =
                    n.GetFirstRec(DataTable, m_NavigatorRec, Where, WithoutSec);
                // An empty GUID means no row was found; record, box and State are then all left
                // unchanged.
                if (nr.m_Guid != Guid.Empty)
                {
                    m_NavigatorRec.m_Guid = nr.m_Guid;
                    m_NavigatorRec.m_Number = nr.m_Number;
                    OnChangeGUID(this, e);
                    m_NumberEdt.Text = m_NavigatorRec.m_Number.ToString();
                    State = NavigatorState.FirstRec;
                }
            }
            ThrowChangeRec = false;
        }

        private void m_PrevBtn_Click(object sender, EventArgs e)
        {
            ThrowChangeRec = true;

            GoPrevRec();

            ThrowChangeRec = false;
        }

        /// <summary>
        /// Public so a host can move without a click; it does not touch ThrowChangeRec. From NewRec
        /// the previous row is the last stored one, so State becomes LastRec.
        /// </summary>
        public void GoPrevRec(EventArgs e = null)
        {
            CancelEventArgs ce = new CancelEventArgs();
            ce.Cancel = false;
            if (BeforNavigate != null)
            {
                BeforNavigate(this, ce);
                if (ce.Cancel)
                {
                    return;
                }
            }

            if (OnChangeGUID != null)
            {

                Business.Navigator n = new Business.Navigator();
                DataAccess.Navigator.NavigatorRec nr = null;
                NavigatorState newState = NavigatorState.AnyRec;
                if (State == NavigatorState.NewRec)
                {
                    nr = n.GetLastRec(DataTable, m_NavigatorRec, Where, WithoutSec);
                    newState = NavigatorState.LastRec;
                }
                else
                {
                    nr = n.GetPrevRec(DataTable, m_NavigatorRec, Where, WithoutSec);
                    newState = NavigatorState.AnyRec;
                }
                // A found row always gives AnyRec, even if it is the first row; only a failed
                // lookup sets FirstRec, and the current record is kept.
                if (nr.m_Guid != Guid.Empty)
                {
                    m_NavigatorRec.m_Guid = nr.m_Guid;
                    m_NavigatorRec.m_Number = nr.m_Number;
                    OnChangeGUID(this, e);
                    m_NumberEdt.Text = m_NavigatorRec.m_Number.ToString();
                    State = newState;
                }
                else
                {
                    State = NavigatorState.FirstRec;
                }
            }
        }

        private void m_NextBtn_Click(object sender, EventArgs e)
        {
            ThrowChangeRec = true;

            GoNextRec();

            ThrowChangeRec = false;
        }

        /// <summary>
        /// A failed lookup means there is no next row; State becomes LastRec and the current record
        /// is kept.
        /// </summary>
        public void GoNextRec(EventArgs e = null)
        {
            CancelEventArgs ce = new CancelEventArgs();
            ce.Cancel = false;
            if (BeforNavigate != null)
            {
                BeforNavigate(this, ce);
                if (ce.Cancel)
                {
                    return;
                }
            }

            if (OnChangeGUID != null)
            {

                Business.Navigator n = new Business.Navigator();
                DataAccess.Navigator.NavigatorRec nr =
                    n.GetNextRec(DataTable, m_NavigatorRec, Where, WithoutSec);
                if (nr.m_Guid != Guid.Empty)
                {
                    m_NavigatorRec.m_Guid = nr.m_Guid;
                    m_NavigatorRec.m_Number = nr.m_Number;
                    OnChangeGUID(this, e);
                    m_NumberEdt.Text = m_NavigatorRec.m_Number.ToString();
                    State = NavigatorState.AnyRec;
                }
                else
                {
                    State = NavigatorState.LastRec;
                }
            }
        }

        private void m_LastBtn_Click(object sender, EventArgs e)
        {
            ThrowChangeRec = true;

            GoLastRec();

            ThrowChangeRec = false;

        }

        /// <summary>
        /// Takes no EventArgs, so OnChangeGUID always receives a new empty one; a failed lookup
        /// changes nothing.
        /// </summary>
        public void GoLastRec()
        {
            CancelEventArgs ce = new CancelEventArgs();
            ce.Cancel = false;
            if (BeforNavigate != null)
            {
                BeforNavigate(this, ce);
                if (ce.Cancel)
                {
                    return;
                }
            }

            if (OnChangeGUID != null)
            {

                Business.Navigator n = new Business.Navigator();
                DataAccess.Navigator.NavigatorRec nr =
                    n.GetLastRec(DataTable, m_NavigatorRec, Where, WithoutSec);
                if (nr.m_Guid != Guid.Empty)
                {
                    m_NavigatorRec.m_Guid = nr.m_Guid;
                    m_NavigatorRec.m_Number = nr.m_Number;
                    OnChangeGUID(this, new EventArgs());
                    m_NumberEdt.Text = m_NavigatorRec.m_Number.ToString();
                    State = NavigatorState.LastRec;
                }
            }
        }

        /// <summary>
        /// Skips BeforNavigate and does not check that the GUID exists; the number comes from a
        /// GUID lookup that ignores Where. It returns true even when there is no subscriber and
        /// nothing moved.
        /// </summary>
        public bool Goto(Guid g)
        {
            if (OnChangeGUID != null)
            {
                this.m_NavigatorRec.m_Guid = g;
                Business.Navigator n = new Business.Navigator();
                this.m_NavigatorRec.m_Number = n.GetNumberOfGUID(DataTable, g);

                OnChangeGUID(this, new EventArgs());
                m_NumberEdt.Text = m_NavigatorRec.m_Number.ToString();
                State = NavigatorState.AnyRec;
            }
            return true;
        }

        /// <summary>
        /// Same as Goto except that the number is read through the given SqlConnection.
        /// </summary>
        public bool Goto_FromCloud(Guid g, System.Data.SqlClient.SqlConnection cloudConn)
        {
            if (OnChangeGUID != null)
            {
                this.m_NavigatorRec.m_Guid = g;
                Business.Navigator n = new Business.Navigator();
                this.m_NavigatorRec.m_Number = n.GetNumberOfGUID_FromCloud(DataTable, g, cloudConn);

                OnChangeGUID(this, new EventArgs());
                m_NumberEdt.Text = m_NavigatorRec.m_Number.ToString();
                State = NavigatorState.AnyRec;
            }
            return true;
        }

        /// <summary>
        /// Only Enter starts a lookup; other keys reach the box unchanged. ThrowChangeRec is not
        /// set here, so Leave can still copy the text later.
        /// </summary>
        private void m_NumberEdt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CancelEventArgs ce = new CancelEventArgs();
                ce.Cancel = false;
                if (BeforNavigate != null)
                {
                    BeforNavigate(this, ce);
                    if (ce.Cancel)
                    {
                        return;
                    }
                }


                if (OnChangeGUID != null)
                {
                    Business.Navigator n = new Business.Navigator();
                    long l = m_NavigatorRec.m_Number;
                    // On a parse failure TryParse sets l to 0, so typing "abc" asks GetRecOfNum
                    // for number 0, not the current number.
                    long.TryParse(m_NumberEdt.Text, out l);
                    DataAccess.Navigator.NavigatorRec nr =
                        n.GetRecOfNum(DataTable, l, Where, WithoutSec);
                    if (nr.m_Guid != Guid.Empty)
                    {
                        m_NavigatorRec.m_Guid = nr.m_Guid;
                        m_NavigatorRec.m_Number = nr.m_Number;
                        // The KeyEventArgs is passed on as the event's EventArgs.
                        OnChangeGUID(this, e);
                        m_NumberEdt.Text = m_NavigatorRec.m_Number.ToString();
                        State = NavigatorState.AnyRec;
                    }
                    else
                    {
                        // No record has the typed number; the current record and the state are kept
                        // while the box still shows the typed text.
                    }
                }
            }
        }
    }
}
