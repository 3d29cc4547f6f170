/*
 * Lists the days of one month: FillData binds the business list for m_MonthGUID, showing the name
 * field and using the GUID field as value, so the month must be set before filling.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;


namespace ControlLibrary
{
	public class DayComboBox : DataComboBox 
	{
		private System.ComponentModel.Container components = null;		
		/// <summary>
		/// Stays Guid.Empty when a parameterless constructor is used and the field is not assigned
		/// afterwards.
		/// </summary>
		public Guid m_MonthGUID;


		public DayComboBox(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public DayComboBox()
		{
			///
			/// This call is required by the Windows.Forms Designer.
			///
			InitializeComponent();
		}

		public DayComboBox(Guid MonthGUID)
		{
			this.m_MonthGUID = MonthGUID;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();			
		}

		public override void FillData()
		{
			base.DataSource=new Business.WorkingHierarchyBusiness.TDay().GetList(m_MonthGUID);			
			base.DisplayMember=DataAccess.DbConst.Fields.FldName;
			base.ValueMember=DataAccess.DbConst.Fields.FldGUID;			
		}		
	}
}
