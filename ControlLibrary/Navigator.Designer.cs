using System;
using System.Windows.Forms;

namespace ControlLibrary
{
    public partial class Navigator : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label label1;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Navigator));
            this.m_NumberEdt = new ControlLibrary.ExtendedTextBox(this.components);
            this.m_FirstBtn = new System.Windows.Forms.Button();
            this.m_PrevBtn = new System.Windows.Forms.Button();
            this.m_NextBtn = new System.Windows.Forms.Button();
            this.m_LastBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_NumberEdt
            // 
            resources.ApplyResources(this.m_NumberEdt, "m_NumberEdt");
            this.m_NumberEdt.BackColor = System.Drawing.Color.SkyBlue;
            this.m_NumberEdt.Name = "m_NumberEdt";
            this.m_NumberEdt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_NumberEdt_KeyDown);
            this.m_NumberEdt.Leave += new System.EventHandler(this.m_NumberEdt_Leave);
            // 
            // m_FirstBtn
            // 
            resources.ApplyResources(this.m_FirstBtn, "m_FirstBtn");
            this.m_FirstBtn.Name = "m_FirstBtn";
            this.m_FirstBtn.Click += new System.EventHandler(this.m_FirstBtn_Click);
            // 
            // m_PrevBtn
            // 
            resources.ApplyResources(this.m_PrevBtn, "m_PrevBtn");
            this.m_PrevBtn.Name = "m_PrevBtn";
            this.m_PrevBtn.Click += new System.EventHandler(this.m_PrevBtn_Click);
            // 
            // m_NextBtn
            // 
            resources.ApplyResources(this.m_NextBtn, "m_NextBtn");
            this.m_NextBtn.Name = "m_NextBtn";
            this.m_NextBtn.Click += new System.EventHandler(this.m_NextBtn_Click);
            // 
            // m_LastBtn
            // 
            resources.ApplyResources(this.m_LastBtn, "m_LastBtn");
            this.m_LastBtn.Name = "m_LastBtn";
            this.m_LastBtn.Click += new System.EventHandler(this.m_LastBtn_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // Navigator
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_NumberEdt);
            this.Controls.Add(this.m_NextBtn);
            this.Controls.Add(this.m_LastBtn);
            this.Controls.Add(this.m_PrevBtn);
            this.Controls.Add(this.m_FirstBtn);
            this.Name = "Navigator";
            this.Resize += new System.EventHandler(this.Navigator_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
