/*
 * A modal dialog for the row height: the constructor loads a value into a spinner held to 12..100,
 * OK or Cancel closes it through its DialogResult, and RowHieght reads the spinner back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Solrovan.PlanGrid
{
    /// <summary>
    /// Asks for the row height of the plan grid.
    /// </summary>
    public class frmSettings : Form
    {
        private Label lblRowHeight;
        private NumericUpDown numRowHeight;
        private Button btnOK;
        private Button btnCancel;

        public frmSettings(int rowHeight)
        {
            InitializeComponent();
            Text = Localization.Getting.EO("Settings", "Настройки");
            lblRowHeight.Text = Localization.Getting.EO("Row height:", "Высота строки:");
            btnCancel.Text = Localization.Getting.EO("Cancel", "Отмена");
            // Clamped first because NumericUpDown throws on a Value outside Minimum..Maximum; 8
            // becomes 12 and 150 becomes 100.
            numRowHeight.Value = Math.Max(numRowHeight.Minimum, Math.Min(numRowHeight.Maximum, rowHeight));
        }

        public int RowHieght
        {
            get { return (int)numRowHeight.Value; }
        }

        private void InitializeComponent()
        {
            this.lblRowHeight = new Label();
            this.numRowHeight = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numRowHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRowHeight
            // 
            this.lblRowHeight.Location = new Point(12, 14);
            this.lblRowHeight.Name = "lblRowHeight";
            this.lblRowHeight.Size = new Size(100, 18);
            // 
            // numRowHeight
            // 
            this.numRowHeight.Location = new Point(118, 12);
            this.numRowHeight.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numRowHeight.Minimum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numRowHeight.Name = "numRowHeight";
            this.numRowHeight.Size = new Size(60, 20);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(22, 44);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(103, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(196, 78);
            this.Controls.Add(this.lblRowHeight);
            this.Controls.Add(this.numRowHeight);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.numRowHeight)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
