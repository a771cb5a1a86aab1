/*
 * Progress dialog for an export, with two progress bars, a status label and a Cancel button. The
 * exporting code sets Info, the maxima and the values, and polls IsCanceling. Pressing Cancel only
 * raises that flag and disables the button, so the export itself decides when to stop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Solrovan.Localization;

namespace Solrovan.PlanGrid.Excel
{
    public class frmToExcelProgress : Form
    {
        private IContainer components;
        private ProgressBar progressBar1;
        private ProgressBar progressBar2;
        private Label lblInfo;
        private Button btnCancel;

        public frmToExcelProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Volatile, so a read of IsCanceling on another thread sees the write made by the Cancel
        /// click.
        /// </summary>
        private volatile bool isCanceling;

        public bool IsCanceling 
        {
            get { return isCanceling; }
        }          

        public string Info 
        { 
            get { return lblInfo.Text; }
            set { lblInfo.Text = value; }
        }

        /// <summary>
        /// Passes straight through to the ProgressBar, which throws if the value lies outside its
        /// minimum and maximum, so set MaxProgress1 first.
        /// </summary>
        public int Progress1
        {
            get { return progressBar1.Value; }
            set { progressBar1.Value = value; }
        }

        public int Progress2
        {
            get { return progressBar2.Value; }
            set { progressBar2.Value = value; }
        }

        public int MaxProgress1
        {
            get { return progressBar1.Maximum; }
            set { progressBar1.Maximum = value; }
        }
        

        public int MaxProgress2
        {
            get { return progressBar2.Maximum; }
            set { progressBar2.Maximum = value; }
        }
        

        private void btnCancel_Click(object sender, EventArgs e)
        {
            isCanceling = true;
            btnCancel.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressBar1 = new ProgressBar();
            this.progressBar2 = new ProgressBar();
            this.lblInfo = new Label();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(12, 28);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(490, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new Point(12, 57);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new Size(490, 23);
            this.progressBar2.TabIndex = 1;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new Point(12, 9);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(25, 13);
            this.lblInfo.TabIndex = 2;
            this.lblInfo.Text = "Info";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(427, 86);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmToExcelProgress
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(514, 121);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmToExcelProgress";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Export to Excel progress";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
