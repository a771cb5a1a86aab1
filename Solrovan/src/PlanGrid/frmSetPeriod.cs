/*
 * A dialog that edits one interval's begin time and comment. The OK button has no DialogResult of
 * its own; its click handler calls SaveData and sets OK only when the begin parses and lies in
 * range, so a bad entry keeps the dialog open. The given interval is never changed.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Solrovan.PlanGrid
{
    /// <summary>
    /// Edits the begin and the comment of an interval. The begin must lie between OnTime and
    /// ToTime less MinSize; Data is the edited copy.
    /// </summary>
    public class frmSetPeriod : Form
    {
        private readonly LineIntervalData Interval;
        private LineIntervalData _Data;

        protected Label lblBegin;
        protected TextBox txtBegin;
        protected Label lblComment;
        protected TextBox txtComment;
        protected Panel panButtons;
        private Button btnOK;
        private Button btnCancel;

        public frmSetPeriod(LineIntervalData interval, TimeSpan minBegin, TimeSpan maxEnd, TimeSpan minSize)
        {
            InitializeComponent();
            Interval = interval;
            OnTime = minBegin;
            ToTime = maxEnd;
            MinSize = minSize;
            Text = interval.UserName;
            // The allowed range is shown in the label and reused in the warning; with OnTime
            // 08:00, ToTime 12:00 and MinSize 00:30 it reads 08:00:00 - 11:30:00.
            lblBegin.Text = String.Format(Localization.Getting.EO("Begin ({0} - {1}):", "Начало ({0} - {1}):"), OnTime, ToTime.Subtract(MinSize));
            lblComment.Text = Localization.Getting.EO("Comment:", "Комментарий:");
            btnCancel.Text = Localization.Getting.EO("Cancel", "Отмена");
            txtBegin.Text = interval.Begin.ToString();
            txtComment.Text = interval.Comment;
        }

        public TimeSpan OnTime { get; }
        public TimeSpan ToTime { get; }
        public TimeSpan MinSize { get; }

        public LineIntervalData Data
        {
            get { return _Data; }
        }

        /// <summary>
        /// Makes Data from the fields; false, after telling the user, keeps the dialog open.
        /// </summary>
        protected virtual bool SaveData()
        {
            TimeSpan begin;
            // Parsing uses the invariant culture, so 11:30 reads as half past eleven; with the
            // range above, 11:45 and 07:59 are both refused.
            if (!TimeSpan.TryParse(txtBegin.Text, CultureInfo.InvariantCulture, out begin) ||
                begin < OnTime || begin > ToTime.Subtract(MinSize))
            {
                MessageBox.Show(this, lblBegin.Text + " " + txtBegin.Text,
                    Localization.Getting.EO("Warning", "Внимание"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Only begin and comment come from the fields; axis type, user name, colour and tag
            // are taken from the original interval.
            _Data = new LineIntervalData(Interval.AxisType, begin, Interval.UserName, txtComment.Text, Interval.BackColor, Interval.Tag);
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (SaveData())
                DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblBegin = new Label();
            this.txtBegin = new TextBox();
            this.lblComment = new Label();
            this.txtComment = new TextBox();
            this.panButtons = new Panel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.panButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBegin
            // 
            this.lblBegin.Dock = DockStyle.Top;
            this.lblBegin.Name = "lblBegin";
            this.lblBegin.Size = new Size(300, 18);
            // 
            // txtBegin
            // 
            this.txtBegin.Dock = DockStyle.Top;
            this.txtBegin.Name = "txtBegin";
            // 
            // lblComment
            // 
            this.lblComment.Dock = DockStyle.Top;
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new Size(300, 18);
            // 
            // txtComment
            // 
            this.txtComment.Dock = DockStyle.Top;
            this.txtComment.Name = "txtComment";
            // 
            // panButtons
            // 
            this.panButtons.Controls.Add(this.btnOK);
            this.panButtons.Controls.Add(this.btnCancel);
            this.panButtons.Dock = DockStyle.Bottom;
            this.panButtons.Name = "panButtons";
            this.panButtons.Size = new Size(300, 30);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(140, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(221, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // frmSetPeriod
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(300, 110);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.txtBegin);
            this.Controls.Add(this.lblBegin);
            this.Controls.Add(this.panButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetPeriod";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.panButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
