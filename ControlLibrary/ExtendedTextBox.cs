/*
 * Text box that reads its text as numbers. Empty text counts as zero. Text that fails to parse
 * makes IsDouble false and makes the getters return 0, so a returned 0 does not tell a zero entry
 * from bad input.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ControlLibrary
{
	public class ExtendedTextBox : TextBox 
	{
		private System.ComponentModel.Container components = null;

		public ExtendedTextBox(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		
		public ExtendedTextBox()
		{
			///
			/// This call is required by the Windows.Forms Designer.
			///
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();			
		}

		public bool IsDouble()
		{
			string val="";
            // Empty text is checked as "0.0", so an empty box counts as a valid number.
            if (this.Text == "" || this.Text==null)
                val = "0.0";
            else
                val = this.Text;
			try
			{
				// Parses as GetValueAsDouble does, so what passes here is what it reads.
				double.Parse(val);
			}
			catch(Exception s)
			{
                if (s != null)
                {                    
                    return false;
                }
			}
            return true;
		}
		public int GetValueAsInt()
		{
            if (this.Text == "" || this.Text == null)
                return 0;
			int value =0;
			try
			{
				// int.Parse rejects a decimal point, so "12.5" passes IsDouble but reads here as
				// 0.
				value = int.Parse(Text);
			}
			catch(Exception s)
			{
                if (s != null)
                {
                    return 0;
                }
			}
			return value;
		}
		public double GetValueAsDouble()
		{
            if (this.Text == "" || this.Text == null)
                return 0.0;
			double value =0;
			try
			{
                // Parsing follows the current culture's decimal separator.
                value = double.Parse(Text);
			}
			catch(Exception s)
			{
                if (s != null)
                {
                    return 0;
                }
			}
            return value;
		}
        
	}
}
