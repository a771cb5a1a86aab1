/*
 * Runs a fixed dialog that edits a plan's name, active flag and optional begin date; OK and Cancel
 * close it through their DialogResult, and the caller reads the three properties afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Solrovan.PlanGrid.RetranslationPlanGrid
{
    /// <summary>
    /// Asks for a plan's name, whether it is active, and its begin date (none when unchecked).
    /// </summary>
    public class frmInputName : Form
    {
        private Label lblName;
        private TextBox txtName;
        private CheckBox chkActive;
        private CheckBox chkDate;
        private DateTimePicker dtpDate;
        private Button btnOK;
        private Button btnCancel;

        public frmInputName(bool active, string name, DateTime begin)
        {
            InitializeComponent();
            Text = Localization.Getting.EO("Plan", "План");
            lblName.Text = Localization.Getting.EO("Name:", "Наименование:");
            chkActive.Text = Localization.Getting.EO("Active", "Активный");
            chkDate.Text = Localization.Getting.EO("Begin date:", "Дата начала:");
            btnCancel.Text = Localization.Getting.EO("Cancel", "Отмена");
            txtName.Text = name;
            chkActive.Checked = active;
            // DateTime.MinValue marks no begin date; checking the box here fires CheckedChanged,
            // which enables the picker that starts disabled.
            chkDate.Checked = begin != DateTime.MinValue;
            dtpDate.Value = chkDate.Checked ? begin : DateTime.Today;
        }

        public string NameValue
        {
            get { return txtName.Text; }
        }

        public bool Active
        {
            get { return chkActive.Checked; }
        }

        public DateTime BeginDate
        {
            // Only the date part is returned, so a picked time of day never reaches the caller;
            // unchecked gives DateTime.MinValue, the same marker the constructor reads.
            get { return chkDate.Checked ? dtpDate.Value.Date : DateTime.MinValue; }
        }

        private void chkDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpDate.Enabled = chkDate.Checked;
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.chkActive = new CheckBox();
            this.chkDate = new CheckBox();
            this.dtpDate = new DateTimePicker();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(100, 18);
            // 
            // txtName
            // 
            this.txtName.Location = new Point(118, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(200, 20);
            // 
            // chkActive
            // 
            this.chkActive.Location = new Point(12, 40);
            this.chkActive.Name = "chkActive";
            this.chkActive.Size = new Size(200, 20);
            // 
            // chkDate
            // 
            this.chkDate.Location = new Point(12, 68);
            this.chkDate.Name = "chkDate";
            this.chkDate.Size = new Size(100, 20);
            this.chkDate.CheckedChanged += new EventHandler(this.chkDate_CheckedChanged);
            // 
            // dtpDate
            // 
            this.dtpDate.Enabled = false;
            this.dtpDate.Format = DateTimePickerFormat.Short;
            this.dtpDate.Location = new Point(118, 66);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new Size(200, 20);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(162, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(243, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // frmInputName
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(330, 135);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.chkActive);
            this.Controls.Add(this.chkDate);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInputName";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
