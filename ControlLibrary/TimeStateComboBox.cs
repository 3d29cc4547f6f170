/*
 * Combo box that holds time state objects directly in Items rather than through a data source.
 * Each fill queries the attendance business class, stores the result in Data and adds items from
 * it. SetGUID and GetGUID map between the selected item and its GUID. GetGUID needs Data set by an
 * earlier fill, and Delete clears the selection.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Business;
namespace ControlLibrary
{
	public class TimeStateComboBox : DataComboBox 
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the last fill's full result. After FillDatadailyThatHaveMonthlyBalance it can hold
		/// more entries than Items.
		/// </summary>
		public Business.AttendanceBusiness.TimeStateCollection Data;

		public TimeStateComboBox(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		
		public TimeStateComboBox()
		{
			///
			/// This call is required by the Windows.Forms Designer.
			///
			InitializeComponent();
		}

		private void InitializeComponent()
		{
            SuspendLayout();
            KeyPress += new System.Windows.Forms.KeyPressEventHandler(TimeStateComboBox_KeyPress);
            KeyDown += new System.Windows.Forms.KeyEventHandler(TimeStateComboBox_KeyDown);
            ResumeLayout(false);
		}
        public override void FillData()
        {
            Business.AttendanceBusiness b = new Business.AttendanceBusiness();            
            Data = b.GetTimeStateAllType(false);
            // Items are cleared before adding, so repeated fills do not pile up. With no
            // DisplayMember, each item shows its ToString text.
            this.Items.Clear();
            foreach (Business.AttendanceBusiness.TimeState s in Data)
            {
                this.Items.Add(s);
            }
        }
        public override void FillDatadaily()
        {
            Business.AttendanceBusiness b = new Business.AttendanceBusiness();            
            Data = b.GetTimeStatedaily(false);
            this.Items.Clear();
            foreach (Business.AttendanceBusiness.TimeState s in Data)
            {
                this.Items.Add(s);
            }
        }

        public  override void FillDatadailyThatHaveMonthlyBalance()
        {
            Business.AttendanceBusiness b = new Business.AttendanceBusiness();
            Data = b.GetTimeStatedaily(false);
            this.Items.Clear();
            foreach (Business.AttendanceBusiness.TimeState s in Data)
            {
                // Only states whose leave configuration has m_YearlyBalance set are added.
                DataAccess.LeaveConfigData.LeaveConfig LeaveConfig = DataAccess.LeaveConfigData.GetLeaveConfig(s.GUID);
                if (LeaveConfig.m_YearlyBalance)
                {
                    this.Items.Add(s);
                }
            }
        }

		public override void FillDatahourly()
		{
			Business.AttendanceBusiness b = new Business.AttendanceBusiness();			
			Data = b.GetTimeStatehorly(false);
			this.Items.Clear();
			foreach (Business.AttendanceBusiness.TimeState s in Data)
			{
				this.Items.Add(s);
			}
		}

		public void FillData2(bool arabic)
		{
			Business.AttendanceBusiness b = new Business.AttendanceBusiness();			
			Data = b.GetTimeStateAllType(false);
			this.Items.Clear();
			foreach (Business.AttendanceBusiness.TimeState s in Data)
			{
				// Sets the Arabic flag on each state before adding it, which also changes the same
				// objects held in Data.
				s.Arabic = arabic;
				this.Items.Add(s);
			}
		}
		public void SetGUID(Guid g)
		{
			bool found = false;
			int i = 0;
			// After the loop, i equals Items.Count when no item matched, so found alone decides
			// whether a match was found.
			for (i = 0; i < Items.Count; i++)
			{
				if (((Business.AttendanceBusiness.TimeState)Items[i]).GUID == g)
				{
					found = true;
					break;
				}
			}
			// SelectedIndex is left unchanged when no item has the GUID.
			if (found && i + 1 <= Items.Count)SelectedIndex = i;
		}
		public  Guid GetGUID()
		{
			// Compares against Data.Count rather than Items.Count, and Data must already be set by
			// a fill.
			if (SelectedIndex < 0 || SelectedIndex >= Data.Count)
				return Guid.Empty;
			return ((Business.AttendanceBusiness.TimeState)SelectedItem).GUID;
		}
        private void TimeStateComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        private void TimeStateComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // SetGUID(Guid.Empty) may select an item whose GUID is empty, but the next line
                // sets the index to -1, leaving nothing selected.
                this.SetGUID(Guid.Empty);
                this.SelectedIndex = -1;
            }
        }
	}
}
