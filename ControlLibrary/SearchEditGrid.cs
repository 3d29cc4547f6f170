/*
 * Text editor for grid cells that replaces typed text with the first record a SearchEngine finds
 * in the configured table, and keeps that record's GUID. A search runs on Enter, Tab or an arrow
 * key when the text is not empty, on F3, and on Leave unless the shown text already came from a
 * search or Escape was pressed. m_change and Escaped carry state from one edit to the next: Search
 * sets or clears m_change, KeyDown sets Escaped, and Leave resets both. TableName, Fields and
 * OrderByCmd must be set before a search runs, because Search passes them to SearchEngine.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ControlLibrary;

namespace ControlLibrary
{
    /// <summary>
    /// Grid text editor that resolves the typed text to a record GUID and display name
    /// </summary>
    public class SearchEditGrid : DevExpress.XtraEditors.Repository.RepositoryItemTextEdit
    {

        /// <summary>
        /// Holds the GUID of the last matched record; Guid.Empty means the text is not resolved.
        /// </summary>
        private System.Guid m_GUID = System.Guid.Empty;
        private string m_TableName;
        private string m_OrderByCmd;
        private string m_Fields;
        private string m_NameField;
        private string m_CodeField;
        private string m_Text;
        /// <summary>
        /// Set by Escape so the next Leave skips the search; Leave clears it.
        /// </summary>
        private bool Escaped;
        /// <summary>
        /// True once Search has put a found name into the editor, so Leave can skip searching again
        /// when the text is unchanged.
        /// </summary>
        private bool m_change;
        private bool m_StopProcessChangeText = false;
        /// <summary>
        /// When true, or when a record has an empty Latin name, Search shows the record's m_Name;
        /// otherwise it shows m_LatinName.
        /// </summary>
        public bool Arabic = true;
        #region Constructor
        public SearchEditGrid()
		{
			
			// Wires the Leave and KeyDown handlers; every constructor calls it.
			InitializeComponent();
		}

        public SearchEditGrid(bool arabic)
        {

            InitializeComponent();
            // Set after InitializeComponent, which does not read Arabic.
            this.Arabic = arabic;
        }

        public SearchEditGrid(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		#endregion
		#region Dispose Method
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
		#endregion
		#region Component Designer Generated Code

        //Required designer variable.
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.Leave += new System.EventHandler(this.SearchEditGrid_Leave);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchEditGrid_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
       
        #endregion
        #region  Handling KeyDown and Leave Events
        /// <summary>
        /// Skips the lookup when a search already resolved the text shown or Escape was pressed,
        /// then clears both flags for the next edit.
        /// </summary>
        private void SearchEditGrid_Leave(object sender, System.EventArgs e)
        {
            // For example, after a search shows "Kilogram" with m_change true, leaving with the
            // same text skips the lookup, while editing it to "Kilo" searches again. Empty text
            // never searches here.
            if (((DevExpress.XtraEditors.TextEdit)sender).Text != "" && (!m_change || ((DevExpress.XtraEditors.TextEdit)sender).Text != m_Text) && !Escaped)
            {
                Search(sender);
            }
            m_change = false;
            Escaped = false;
        }
        
        private void SearchEditGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            DevExpress.XtraEditors.TextEdit t = ((DevExpress.XtraEditors.TextEdit)sender);
            // These keys commit the cell, so the text is resolved before the focus moves.
            if (e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Tab || e.KeyCode == System.Windows.Forms.Keys.Down ||
               e.KeyCode == System.Windows.Forms.Keys.Up || e.KeyCode == System.Windows.Forms.Keys.Right || e.KeyCode == System.Windows.Forms.Keys.Left)
            {
                if (t.Text != "")
                {
                    Search(sender);
                }
            }
            // F3 searches even on empty text, passing "" to the engine.
            if (e.KeyCode == System.Windows.Forms.Keys.F3)
            {
                Search(sender);
            }
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                Escaped = true;
            }
        }
        #endregion
        #region Searching
        private void Search(object sender)
        {

            // Fields is passed as both field arguments of the engine.
            SearchEngine se = new SearchEngine(TableName, this.Fields, this.Fields, OrderByCmd);
            DevExpress.XtraEditors.TextEdit t = ((DevExpress.XtraEditors.TextEdit)sender);
            SearchEngine.SearchResults sr = se.Search(t.Text);
         
            if (sr != null && sr.Count > 0)
            {
                // Only the first result is used, even when several records match.
                this.m_GUID = sr[0].m_Guid;
                
                if (Arabic || sr[0].m_LatinName=="")
                {
                    this.m_Text = sr[0].m_Name;
                   
                }
                else
                {
                    this.m_Text = sr[0].m_LatinName;
                }
                // m_change and m_Text are set before the editor text is assigned, so that a later
                // Leave compares against the name just shown.
                m_change = true;
                t.Text = m_Text;
            }
            else
            {
                // A miss clears both the GUID and the shown text, so an unresolved value cannot
                // remain in the cell.
                m_GUID = System.Guid.Empty;
                t.Text = "";
                m_change = false;
            }
        }
        #endregion
        #region Properties and Methods
        public void EmptyGuidAndText()
        {
            // Goes through the properties, and leaves m_change as it is.
            this.GUID = System.Guid.Empty;
            this.Text = "";
        }
        private void SetTextWithoutProcessChanged(string str)
        {
        }

        public System.Guid GUID
        {
            get
            {
                return this.m_GUID;
            }
            set
            {
                this.m_GUID = value;
            }

        }
        
        /// <summary>
        /// Indicates whether the text was resolved by a search
        /// </summary>
        public bool Change
        {
            set
            {
                m_change = value;
            }
            get
            {
                return m_change;
            }
        }

        /// <summary>
        /// Returns the last resolved name, or a value set from outside, not what the editor
        /// currently shows.
        /// </summary>
        public string Text
        {
            set
            {
                m_Text = value;
            }
            get
            {
                return m_Text;

            }
        }
        /// <summary>
        /// Database table name to search, "UOM" etc
        /// </summary>
        public string TableName
        {
            get
            {
                return m_TableName;
            }
            set
            {
                m_TableName = value;
            }
        }
        /// <summary>
        /// Order by clause of the search
        /// </summary>
        public string OrderByCmd
        {
            get
            {
                return m_OrderByCmd;
            }
            set
            {
                m_OrderByCmd = value;
            }

        }
        public string Fields
        {
            get
            {
                return m_Fields;
            }
            set
            {
                m_Fields = value;
            }
        }
        public string NameField
        {
            get
            {
                return m_NameField;
            }
            set
            {
                m_NameField = value;
            }
        }
        public string CodeField
        {
            get
            {
                return m_CodeField;
            }
            set
            {
                m_CodeField = value;
            }
        }
        #endregion
    }
}
