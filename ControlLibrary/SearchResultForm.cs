/*
 * Shows a modal pick list of records from a SearchEngine, or from a given DataTable, lets the user
 * narrow it by typing, and returns the chosen rows through m_SearchResult. The grid starts with
 * Name, a hidden GUID and Code, then one column per extra engine field, and each filled row keeps
 * its source DataRow in Tag. Typing re-runs the search and binds the grid straight to the result
 * table, so later picks are read through the data source instead of Tag. Keys typed anywhere are
 * sent to the search box, Up and Down go to the grid, Enter picks and F2 opens a registered card
 * form to add a record. Window size and column widths are loaded under "search_" plus the table
 * name and saved with the current user on close.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AccDataAccess;
namespace ControlLibrary
{
	public class SearchResultForm : Form
	{
		/// <summary>
		/// Windows key-down and character message ids, passed to Api.SendMessage to move keystrokes
		/// between the search box and the grid.
		/// </summary>
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_CHAR = 0x0102;

		/// <summary>
		/// Filled by OnOk and cleared at the start of each OnOk call, so after the dialog closes it
		/// holds only the last pick, or nothing.
		/// </summary>
		public SearchEngine.SearchResults m_SearchResult  = new SearchEngine.SearchResults();
		/// <summary>
		/// AddNew chooses one of these card types by the engine's table name and creates it with
		/// the search text as the only constructor argument, so each must be a Form with a
		/// constructor taking one string.
		/// </summary>
		public static Type m_AccountCard ;
		public static Type m_AccGroupCard;
		public static Type m_MaterialCard;
		public static Type m_MatGroupCard;
		public static Type m_StoreCard;
		public static Type m_CostCard;
		public static Type m_CustomerCard;
		public static Type m_DepartmentCard;
		
		public static Type m_AttSysCard;
		public static Type m_EmployeeCard;
		public static Type m_JobCard;
		public static Type m_ClassCard;
		public static Type m_CompanyCard;
		public static Type m_AssetCard;
        public static Type m_AssetGroupCard;
		/// <summary>
		/// Loaded by the first SetDimensions or SetColDimensions call and reused by every later
		/// call without reloading.
		/// </summary>
		DataTable m_Dimensions = null;
		private System.Windows.Forms.TextBox SearchTextBox;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Label label1;
		private SearchEngine m_SearchEngine;
		private System.Windows.Forms.DataGridView m_gridView;
		private System.Windows.Forms.Button OkBtn;
		public System.Windows.Forms.Button AddNewBtn;
		#region "Init Code"
		/// <summary>
		/// Without an engine, InitializeTable adds only the three base columns, typing does not
		/// search, and no sizes are loaded or saved.
		/// </summary>
		public SearchResultForm()
		{
			InitializeComponent();
			
			this.Font = new Font("Tahoma", 9);
			
			InitializeTable();
			SetLatinCaptions();
		}
		
		/// <summary>
		/// Replaces the resource captions with English text only in left-to-right layout;
		/// right-to-left keeps the resource texts.
		/// </summary>
		void SetLatinCaptions()
		{
			if (RightToLeft != System.Windows.Forms.RightToLeft.Yes)
			{
				this.Text = "Search engine";
				this.OkBtn.Text   = "Ok";
				this.CancelBtn.Text   = "Cancel";
				this.label1.Text = "Search";
			}
		}

		/// <summary>
		/// The column order Name, GUID, Code matters: the row-filling code puts those values in
		/// slots 0, 1 and 2 of each value array. Extra engine fields skip those three names so they
		/// are not added twice.
		/// </summary>
		private void InitializeTable()
		{
			DataGridViewColumn NameColumn = new DataGridViewColumn(new DataGridViewTextBoxCell());
			DataGridViewColumn CodeColumn = new DataGridViewColumn(new DataGridViewTextBoxCell());
			DataGridViewColumn GuidHiddenColumn = new DataGridViewColumn(new DataGridViewButtonCell());
			if (RightToLeft == RightToLeft.Yes)
			{
				NameColumn.Name = "Name";
				NameColumn.HeaderText = BaseForm.GetString("Name");
				CodeColumn.HeaderText = BaseForm.GetString("Code");
			}
			else
			{
                NameColumn.HeaderText = "Name";
                NameColumn.Name = "Name";
                CodeColumn.HeaderText = "Code";
			}   

            CodeColumn.Name = "Code";
            GuidHiddenColumn.Name = "GUID";
            NameColumn.Width = 200;
		
			GuidHiddenColumn.Visible = false;
			
			m_gridView.Columns.Add(NameColumn);
			m_gridView.Columns.Add(GuidHiddenColumn);
			m_gridView.Columns.Add(CodeColumn);

			// index counts every field, skipped ones included, so a caption is found by the
			// field's position in m_Fields. For fields {GUID, Name, Phone}, Phone reads
			// m_FieldCaptions[2]; if that list is too short, the catch uses m_Fields[2] as the
			// header.
			int index = 0;
			if (m_SearchEngine != null)
			foreach (string fieldName in m_SearchEngine.m_Fields)
			{
				if (fieldName != "GUID" && fieldName != "Name" && fieldName != "Code")
				{
					DataGridViewColumn column = new DataGridViewColumn(new DataGridViewTextBoxCell());
					column.Name = fieldName;
					try
					{
						column.HeaderText = m_SearchEngine.m_FieldCaptions[index];
					}
					catch
					{
						column.HeaderText=m_SearchEngine.m_Fields[index];
					}
					
					column.Width = 100;

					m_gridView.Columns.Add(column);
				}
				index ++;
			}
			m_gridView.AllowUserToAddRows = false;
			m_gridView.AllowUserToDeleteRows = false;
			m_gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			m_gridView.AllowUserToOrderColumns = false;
			m_gridView.ReadOnly = true;
			m_gridView.BackgroundColor = System.Drawing.Color.White;
		}
      
		
		/// <summary>
		/// With no engine, this form neither re-searches on typing nor loads or saves its sizes.
		/// </summary>
		public SearchResultForm(DataTable dt)
		{
			this.Font = new Font("Tahoma", 9);
			
			InitializeComponent();
			InitializeTable();
			
			m_gridView.Rows.Clear();
			foreach (DataRow dr in dt.Rows)
            {
                // LatinName must exist as a column. In left-to-right layout it is shown unless
                // blank; otherwise Name is used. The row is kept in the tag for OnOk.
                if (RightToLeft == System.Windows.Forms.RightToLeft.Yes || dr["LatinName"].ToString().Trim() == "")
                    m_gridView.Rows[m_gridView.Rows.Add(dr["Name"], dr["GUID"], dr["Code"])].Tag = dr;
                else
                    m_gridView.Rows[m_gridView.Rows.Add(dr["LatinName"], dr["GUID"], dr["Code"])].Tag = dr;
            }
			SetLatinCaptions();
		}

		/// <summary>
		/// The engine is stored before InitializeTable so that its extra fields become columns.
		/// </summary>
		public SearchResultForm(SearchEngine engine)
		{
			this.Font = new Font("Tahoma", 9);

			m_SearchEngine = engine;

			InitializeComponent();

			InitializeTable();
			SetLatinCaptions();
			// Putting text in the box raises TextChanged, which runs reSearch and binds the grid
			// to the results; with no text, an initial search fills the designed columns by hand.
			if (m_SearchEngine.m_SearchText != "")
			{
				SearchTextBox.Text = m_SearchEngine.m_SearchText;
			}
			else
			{
				DataTable dt = m_SearchEngine.Search(false);

				m_gridView.ReadOnly = true;
			
				m_gridView.Rows.Clear();
				foreach (DataRow dr in dt.Rows)
				{
					// The table also holds LatinName, so it has more columns than the 3 plus
					// extra-field slots written here, and the array is large enough.
					object[] objs = new Object[dt.Columns.Count];

					if (RightToLeft == System.Windows.Forms.RightToLeft.Yes || dr["LatinName"].ToString().Trim() == "")
                        objs.SetValue(dr["Name"], 0);
					else
						objs.SetValue(dr["LatinName"], 0);
		
					objs.SetValue(dr["GUID"],1);
					objs.SetValue(dr["Code"],2);

					int index = 3;
                    foreach (string fieldName in m_SearchEngine.m_Fields)
						if (fieldName != "GUID" && fieldName != "Name" && fieldName != "Code")
						{
                            // Field names are trimmed before the row lookup here, but not in the
                            // other fill methods.
                            objs.SetValue(dr[fieldName.Trim()], index);
							index ++;
						}
	
					int i = m_gridView.Rows.Add(objs);
					m_gridView.Rows[i].Tag = dr;
                }
			}

            if (m_gridView.Columns.Contains("Name"))
                m_gridView.Columns["Name"].Width = 200;

			// Loads and caches the stored sizes; the Shown handler applies them again from the
			// same cache.
			SetDimensions("search_" + m_SearchEngine.m_TableName, Guid.Empty);
			// Replaces every header, including the captions set in InitializeTable, with the
			// localized string for the column name.
			SetColNames();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchResultForm));
			this.m_gridView = new System.Windows.Forms.DataGridView();
			this.SearchTextBox = new System.Windows.Forms.TextBox();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.OkBtn = new System.Windows.Forms.Button();
			this.AddNewBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
			this.SuspendLayout();
			// 
			// m_gridView
			// 
			resources.ApplyResources(this.m_gridView, "m_gridView");
			this.m_gridView.Name = "m_gridView";
			this.m_gridView.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_gridView.RowTemplate.Height = 26;
			this.m_gridView.StandardTab = true;
			this.m_gridView.DoubleClick += new System.EventHandler(this.m_gridView_DoubleClick);
			// 
			// SearchTextBox
			// 
			resources.ApplyResources(this.SearchTextBox, "SearchTextBox");
			this.SearchTextBox.ForeColor = System.Drawing.SystemColors.WindowFrame;
			this.SearchTextBox.Name = "SearchTextBox";
			this.SearchTextBox.TextChanged += new System.EventHandler(this.SearchTextBox_TextChanged);
			this.SearchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchTextBox_KeyDown);
			// 
			// CancelBtn
			// 
			resources.ApplyResources(this.CancelBtn, "CancelBtn");
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.TabStop = false;
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// OkBtn
			// 
			resources.ApplyResources(this.OkBtn, "OkBtn");
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.UseVisualStyleBackColor = true;
			this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			// 
			// AddNewBtn
			// 
			resources.ApplyResources(this.AddNewBtn, "AddNewBtn");
			this.AddNewBtn.Name = "AddNewBtn";
			this.AddNewBtn.Click += new System.EventHandler(this.AddNewBtn_Click);
			// 
			// SearchResultForm
			// 
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.CancelBtn;
			this.ControlBox = false;
			this.Controls.Add(this.AddNewBtn);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.m_gridView);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.SearchTextBox);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchResultForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SearchResultForm_FormClosed);
			this.Shown += new System.EventHandler(this.SearchResultForm_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchResultForm_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SearchResultForm_KeyPress);
			((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	
		#region Methods
			
		/// <summary>
		/// Fills the designed columns from the first table of the set in the same layout as the
		/// engine constructor; extra columns are filled only when an engine is present.
		/// </summary>
		public void prepareDatagrid(DataSet dsource)
		{
			m_gridView.Rows.Clear();
			foreach (DataRow dr in dsource.Tables[0].Rows)
			{
				object[] objs = new Object[dsource.Tables[0].Columns.Count];
				
				if (RightToLeft == System.Windows.Forms.RightToLeft.Yes || dr["LatinName"].ToString().Trim() == "")
                    objs.SetValue(dr["Name"], 0);
				else
					objs.SetValue(dr["LatinName"], 0);

				objs.SetValue(dr["GUID"],1);
				objs.SetValue(dr["Code"],2);

				int index = 3;
				if (m_SearchEngine != null)
				foreach (string fieldName in m_SearchEngine.m_Fields)
				{
					if (fieldName != "GUID" && fieldName != "Name" && fieldName != "Code")
					{
						objs.SetValue(dr[fieldName], index);
						index ++;
					}
				}
	
				m_gridView.Rows[m_gridView.Rows.Add(objs)].Tag = dr;
    
			}
		}
		 
		public void setText(string text)
		{
			SearchTextBox.Text=text;
		}
		/// <summary>
		/// Clearing the columns and setting DataSource makes the grid take its columns from the
		/// result table, so GUID must be one of them, the first column shows Name rather than
		/// LatinName, and rows carry no Tag.
		/// </summary>
		void reSearch()
		{
			m_SearchEngine.m_SearchText = SearchTextBox.Text;

			DataTable dt = m_SearchEngine.Search(false);
			m_gridView.Columns.Clear();
			m_gridView.DataSource = dt;
			m_gridView.Columns["GUID"].Visible = false;
            if (m_gridView.Columns.Contains("Name"))
                m_gridView.Columns["Name"].Width = 200;

			// Column widths and headers are lost with the old columns, so they are applied again
			// to the new ones.
			SetColDimensions("search_" + m_SearchEngine.m_TableName, Guid.Empty);
			SetColNames();
		}
		/// <summary>
		/// Refills the grid from a new search while keeping the designed columns and the Tag on
		/// each row.
		/// </summary>
		void reSearch2()
		{
			
			m_SearchEngine.m_SearchText = SearchTextBox.Text;

			DataTable dt = m_SearchEngine.Search(false);
			m_gridView.Rows.Clear();
			foreach (DataRow dr in dt.Rows)
			{
				object[] objs = new Object[dt.Columns.Count];

				if (RightToLeft == System.Windows.Forms.RightToLeft.Yes || dr["LatinName"].ToString().Trim() == "")
                    objs.SetValue(dr["Name"], 0);
				else
					objs.SetValue(dr["LatinName"], 0);

				objs.SetValue(dr["GUID"],1);
				objs.SetValue(dr["Code"],2);

				int index = 3;
				foreach (string fieldName in m_SearchEngine.m_Fields)
					if (fieldName != "GUID" && fieldName != "Name" && fieldName != "Code")
				{
					objs.SetValue(dr[fieldName], index);
					index ++;
				}
				
				m_gridView.Rows[m_gridView.Rows.Add(objs)].Tag = dr;
			}

		}
		#endregion
		#region "Events"
		/// <summary>
		/// Each change of the text runs a new search.
		/// </summary>
		private void SearchTextBox_TextChanged(object sender, EventArgs e)
		{
			if (m_SearchEngine != null)
				reSearch();
		}

		private void OkBtn_Click(object sender, EventArgs e)
		{
			OnOk();
		}

		/// <summary>
		/// Returns the selected row indices in ascending order, or an empty array when nothing is
		/// selected.
		/// </summary>
		public int[] GetSelectedRows(DataGridView DGV)
		{
			
			ArrayList al = new ArrayList(); 

			for (int i = 0; i < DGV.Rows.Count; ++i) 
			{ 
				if (DGV.Rows[i].Selected == true) 
				{ 
					al.Add(i); 
				} 
			} 
			if (al.Count == 0) 
			{ 
				return new int[0];
			} 
			int[] result = new int[al.Count]; 
			for (int j = 0; j < al.Count; ++j) 
			{ 
				result[j] = (int)al[j]; 
			} 
			return result;
		}
		/// <summary>
		/// The GUID cell must hold text that parses as a Guid. A blank Code leaves m_Code at its
		/// default. The form closes itself only when at least one row is selected.
		/// </summary>
		void OnOk()
		{
			int[] selectedRows = GetSelectedRows(m_gridView);
			m_SearchResult.Clear();
		
			if (m_gridView.Rows.Count > 0 && selectedRows.Length > 0 && selectedRows[0]>= 0)
			{
				for (int i = 0; i < selectedRows.Length; i++)
				{
					SearchEngine.SearchResult sr = new SearchEngine.SearchResult();

					sr.m_Guid = new Guid(m_gridView.Rows[selectedRows[i]].Cells["GUID"].Value.ToString());

					if (m_gridView.Rows[selectedRows[i]].Tag!=null)
					{
						sr.m_DataRow = (DataRow)m_gridView.Rows[selectedRows[i]].Tag;
 					}
					else
					{
						// Rows bound by reSearch have no Tag, so the source row is read from the
						// table's default view at the same index.
						DataRowView drv = ((DataTable)m_gridView.DataSource ).DefaultView[selectedRows[i]];
					 
						sr.m_DataRow = drv.Row;
 					}

					if (m_gridView.Rows[selectedRows[i]].Cells["Code"].Value.ToString() != "")
						sr.m_Code = m_gridView.Rows[selectedRows[i]].Cells["Code"].Value.ToString();

					sr.m_Name = m_gridView.Rows[selectedRows[i]].Cells["Name"].Value.ToString();
					m_SearchResult.AddNode(sr);
				}
				this.Close();
			}
		}
		private void m_gridView_DoubleClick(object sender, EventArgs e)
		{
			
			OnOk();
			this.Close();
		}

		/// <summary>
		/// Enter picks and closes. '(' and '&amp;' are sent to the grid as key-down messages
		/// instead of being typed into the search.
		/// </summary>
		private void SearchResultForm_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ( e.KeyChar == '\r')
			{
				OnOk();
				Close();
			}
			else if ( e.KeyChar == '(' || e.KeyChar == '&' )
			{
				if (m_gridView.Focused != true)
				{
					Api.SendMessage((int)m_gridView.Handle, WM_KEYDOWN, e.KeyChar, 0);
				}
			}
			else
			{
				if (SearchTextBox.Focused == true)
					return;
		
				// KeyPreview is off while the character is sent so this handler does not see it
				// again, then turned back on.
				KeyPreview = false;
				Api.SendMessage((int)SearchTextBox.Handle, WM_CHAR, e.KeyChar, 0);
				KeyPreview = true;
			}
		}

		/// <summary>
		/// Sends every character except '(' and '&amp;' to the search box as typed text.
		/// </summary>
		private void m_gridView_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar != '(' &&e.KeyChar != '&')
				Api.SendMessage((int)SearchTextBox.Handle, WM_CHAR, e.KeyChar, 0);
		}

		/// <summary>
		/// Up and Down in the search box move the grid selection while focus stays in the box.
		/// </summary>
		private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
				Api.SendMessage((int)m_gridView.Handle, WM_KEYDOWN, e.KeyValue, 0);
		}
		/// <summary>
		/// Enter picks and closes; F2 opens a card for a new record.
		/// </summary>
		private void SearchResultForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				OnOk();
				Close();
			}
			else if (e.KeyCode == Keys.F2)
			{
				AddNew();
			}
		}

		/// <summary>
		/// Cards for stores, cost centers, account groups, accounts, material groups, materials and
		/// customers open only when the user has insert permission for them. The other mapped
		/// tables open without that check. An unmatched table name or a refused permission does
		/// nothing.
		/// </summary>
		void AddNew()
		{
			if (m_SearchEngine != null)
			{
				Type card = null;
				switch (m_SearchEngine.m_TableName)
				{
					case "Store":
						if (AccDataAccess.Security.GetSecOfFunc_FromCash(Permission.CardPermissionGUID.StoreCard).m_Insert)
							card = m_StoreCard;
						break;
					case "CostCenter":
						if (AccDataAccess.Security.GetSecOfFunc_FromCash(Permission.CardPermissionGUID.CostCenterCard).m_Insert)
							card = m_CostCard;
						break;
					case "AccGroup":
					case "vwAccParentsAndFinal":
					case "vwAccFinal":
					case "vwAccGroup":
						if (AccDataAccess.Security.GetSecOfFunc_FromCash(Permission.CardPermissionGUID.AccGroupCard).m_Insert)
							card = m_AccGroupCard;
						break;
					case "Account":
						if (AccDataAccess.Security.GetSecOfFunc_FromCash(Permission.CardPermissionGUID.AccountCard).m_Insert)
							card = m_AccountCard;
						break;
					case "MatGroup":
						if (AccDataAccess.Security.GetSecOfFunc_FromCash(Permission.CardPermissionGUID.MatGroup).m_Insert)
							card = m_MatGroupCard;
						break;
					case "Material":
					case "vwNVMaterial":
						if (AccDataAccess.Security.GetSecOfFunc_FromCash(Permission.CardPermissionGUID.MaterialCard).m_Insert)
							card = m_MaterialCard;
						break;

					case "vwNVCustomer":
					case "vwNVCusPOS":
						if (AccDataAccess.Security.GetSecOfFunc_FromCash(Permission.CardPermissionGUID.CustomerCard).m_Insert)
							card = m_CustomerCard;
						break;
					case "Department":
					case "vwDepartment":
					case "DepartmentHierarchy":
							card = m_DepartmentCard;
						break;
					case "Employee":
					case "vwEmployee":
							card = m_EmployeeCard;
						break;
					case "Job":
					case "vwJob":
					case "Jobs":
						card = m_JobCard;
						break;
					case "Class":
					case "vwClass":
						card = m_ClassCard;
						break;

					case "AttendanceSys":
					case "vwAttSysAndPeriod":
					case "AttSys":
					case "vwAttSys":
							card = m_AttSysCard;
						break;
					case "CompInfo":
							card = m_CompanyCard;
						break;
				}
					
				if (card != null)
				{
					// The card starts with the current search text. After it closes, the search is
					// run again so a new record that matches can appear.
					Form cardForm = (Form)Activator.CreateInstance(card, new Object[] {SearchTextBox.Text});
					cardForm.ShowDialog();
					cardForm.Dispose();
					reSearch();
				}
			}
		}
		private void AddNewBtn_Click(object sender, EventArgs e)
		{
			AddNew();
		}
		/// <summary>
		/// DataTable.Clone copies only the structure, so the rows below are the only content: form
		/// width, form height and one width per column keyed "gridName.columnName". All have Type
		/// Guid.Empty and the current user's guid, and each width is stored as a double.
		/// </summary>
		void SaveDimensions(string form)
		{
			DataTable tmpDimensions = null;
			if (DataAccess.CashingData.m_Dimensions != null)
				tmpDimensions = DataAccess.CashingData.m_Dimensions.Clone();
			else
				tmpDimensions = DataAccess.DbTools.GetTableSchema("Dimensions");

			DataRow dimRow = tmpDimensions.NewRow();
			dimRow["Form"] = form;
			dimRow["UserGUID"] = DataAccess.BaseClass.GetCurrentUserInfo().m_Guid;
			dimRow["Type"] = Guid.Empty;
			dimRow["obj"] = "this";
			dimRow["prop"] = "width";
			dimRow["Value"] = (double)this.Width;
			tmpDimensions.Rows.Add(dimRow);

			dimRow = tmpDimensions.NewRow();
			dimRow["Form"] = form;
			dimRow["UserGUID"] = DataAccess.BaseClass.GetCurrentUserInfo().m_Guid;
			dimRow["Type"] = Guid.Empty;
			dimRow["obj"] = "this";
			dimRow["prop"] = "height";
			dimRow["Value"] = (double)this.Height;
			tmpDimensions.Rows.Add(dimRow);

			foreach (DataGridViewColumn col in m_gridView.Columns)
			{
				dimRow = tmpDimensions.NewRow();
				dimRow["Form"] = form;
				dimRow["UserGUID"] = DataAccess.BaseClass.GetCurrentUserInfo().m_Guid;
				dimRow["Type"] = Guid.Empty;
				dimRow["obj"] = m_gridView.Name + "." + col.Name;
				dimRow["prop"] = "width";
				dimRow["Value"] = (double)col.Width;
				tmpDimensions.Rows.Add(dimRow);
			}

			// When dimensions are cached, the rows go to the cache; otherwise they go to the
			// database.
			if (DataAccess.CashingData.m_Dimensions != null)
				DataAccess.DbTools.SaveDimensionsTable_ToCash(form, Guid.Empty, tmpDimensions);
			else
				DataAccess.DbTools.SaveDimensionsTable(form, Guid.Empty, tmpDimensions);
		}

		/// <summary>
		/// Only the first matching row counts, and a null Value leaves the current size unchanged.
		/// </summary>
		void SetDimensions(string form, Guid type)
		{
			if (this.m_Dimensions == null)
			{
				if (DataAccess.CashingData.m_Dimensions != null)
					m_Dimensions = DataAccess.DbTools.GetDimensionsTable_FromCash(form, type);
				else
					m_Dimensions = DataAccess.DbTools.GetDimensionsTable(form, type);
			}

			// 
			// this
			// 
			DataRow[] dr = m_Dimensions.Select("obj = 'this' and  prop = 'width'");
			if (dr.Length > 0 && dr[0].IsNull("Value") == false)
				this.Width = (int)((double)(dr[0]["Value"]));
			DataRow[] dr2 = m_Dimensions.Select("obj = 'this' and  prop = 'height'");
			if (dr2.Length > 0 && dr2[0].IsNull("Value") == false)
				this.Height = (int)((double)(dr2[0]["Value"]));

			// 
			// Cols
			// 
			SetColDimensions(form, Guid.Empty);
		}

		void SetColDimensions(string form, Guid type)
		{
			if (this.m_Dimensions == null)
			{
				if (DataAccess.CashingData.m_Dimensions != null)
					m_Dimensions = DataAccess.DbTools.GetDimensionsTable_FromCash(form, type);
				else
					m_Dimensions = DataAccess.DbTools.GetDimensionsTable(form, type);
			}

			foreach (DataGridViewColumn col in m_gridView.Columns)
			{
				// A column's width is restored only when a row exists whose obj is the grid name,
				// a dot, then the column name, as SaveDimensions writes it.
				DataRow[] dr = m_Dimensions.Select("obj = '" + m_gridView.Name + "." + col.Name + "' and  prop = 'width'");
				if (dr.Length > 0 && dr[0].IsNull("Value") == false)
					col.Width = (int)((double)(dr[0]["Value"]));
			}
		}


		void SetColNames()
		{
			foreach (DataGridViewColumn dgvc in m_gridView.Columns)
				dgvc.HeaderText = BaseForm.GetString(dgvc.Name);
		}

		/// <summary>
		/// A form built without an engine has no table to keep the sizes under.
		/// </summary>
		private void SearchResultForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// A form built without an engine has no table to keep the sizes under.
			if (m_SearchEngine != null)
				SaveDimensions("search_" + m_SearchEngine.m_TableName);
		}

		/// <summary>
		/// Applies the cached width, height and column widths again once the form is on screen.
		/// </summary>
		private void SearchResultForm_Shown(object sender, EventArgs e)
		{
			if (m_SearchEngine != null)
				SetDimensions("search_" + m_SearchEngine.m_TableName, Guid.Empty);
		}
		#endregion

	}
}
