/*
 * A modal dialog in which the user picks a network, one of its schedules, a version (index 0 or 1)
 * and a date, then supplies report parameters through IDialogReportParams. Picking a network
 * reloads the schedule list and enables OK only when that list is not empty. GetValue works out
 * the released and not-released counts for the picked day once and keeps them in fields until OK
 * is pressed again. GetTable builds an XML document with one item per position on that day. Both
 * read their positions from GetPositions, which merges base positions with their stored release
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using MediaPlanner.ObjectModel;
using Solrovan;
using System.Security;
using MediaPlanner.ReportTemplates;
using MediaPlanner.Properties;

namespace MediaPlanner.Reports
{
    public class TechnicalReportForm : Form, IDialogReportParams
    {
        private MediaPlannerControl component;
        /// <summary>
        /// Set after GetValue has filled selectedSchedule, nowDate and the two totals, so later
        /// calls reuse them; acceptButton_Click clears it so the next call reads the controls
        /// again.
        /// </summary>
        private bool chashed = false;

        /// <summary>
        /// Positions on nowDate whose Released is true or false; positions with no Released value
        /// are counted in neither total.
        /// </summary>
        private int total_released = 0;
        private int total_not_released = 0;
        private DateTime nowDate;
        private Schedule selectedSchedule;

        /// <summary>
        /// The two version items are added in a fixed order, so SelectedIndex 0 or 1 is the version
        /// argument that GetPositions passes to the data accessor.
        /// </summary>
        public TechnicalReportForm(MediaPlannerControl component)
        {
            InitializeComponent();
            this.component = component;
            showVersions.Items.Add(Resources.Str_ManagerVersion);
            showVersions.Items.Add(Resources.Str_TrafficManagerVersion);
        }

        private void TechnicalReportForm_Load(object sender, EventArgs e)
        {
            List<Network> list = component.DataAccessor.GetNetworks();
            networksСomboBox.DataSource = list;
            networksСomboBox.ValueMember = "Id";
            networksСomboBox.DisplayMember = "Name";
            showVersions.SelectedIndex = 0;
            // OK stays enabled only if it is already enabled and at least one network exists; a
            // null or empty list disables it.
            acceptButton.Enabled = (acceptButton.Enabled && list != null && list.Count > 0);
        }

        private void acceptButton_Click(object sender, EventArgs e)
        {
            // ТАК КАК ШАБЛОН ПРИЧЕСАН В ДИЗАЙНЕРЕ; НЕОБХОДИМО ЗАНОВО ВЫВЕСТИ ПАРАМЕТРЫ
            chashed = false;
            // Setting DialogResult closes the modal dialog with OK; the flag above is cleared
            // first so parameters reflect the final selection.
            DialogResult = DialogResult.OK;
        }

        #region IDialogReportParams Members
        #region IReportParams Members

        /// <summary>
        /// The report is never split; this always returns false.
        /// </summary>
        public bool IsDevided
        {
            get { return false; }
        }

        public void UpdateWindowParams(Report report)
        { }

        /// <summary>
        /// ключи:  analys-date; schedule; total-released; total-not-released
        /// </summary>
        public string GetValue(string key)
        {
            // Only the first call after a reset reads the controls; changing them between later
            // calls has no effect until OK clears the flag.
            if (!chashed)
            {
                selectedSchedule = (Schedule)schedulesComboBox.SelectedItem;
                nowDate = datePicker.Value;
                List<Position> positions = GetPositions();
                total_released = 0;
                total_not_released = 0;
                foreach (Position pos in positions)
                {
                    // Day, month and year are compared separately, so a position at any time on
                    // the picked day matches.
                    if (pos.Date.Day == nowDate.Day && pos.Date.Month == nowDate.Month && pos.Date.Year == nowDate.Year)
                    {
                        if (pos.Released.HasValue)
                        {
                            if (pos.Released.Value) total_released++;
                            else total_not_released++;
                        }
                    }
                }
                chashed = true;
            }

            // Unknown keys fall through to null, and so does "schedule" when no schedule is
            // selected.
            switch (key)
            {
                case "analys-date":
                    return nowDate.ToShortDateString();
                case "schedule":
                    if (this.selectedSchedule != null) return selectedSchedule.Name;
                    break;
                case "total-released":
                    return total_released.ToString();
                case "total-not-released":
                    return total_not_released.ToString();
            }
            return null;
        }
        
        /// <summary>
        /// Loads the schedule's base positions and its attribute records for the chosen version,
        /// and copies Released and ReleaseDate from each record onto the base position with the
        /// same Id.
        /// </summary>
        private List<Position> GetPositions()
        {
            Schedule selectedSchedule = ((MediaPlanner.ObjectModel.Schedule)schedulesComboBox.SelectedItem);
            List<Position> positions = component.DataAccessor.GetBasePositions(selectedSchedule.Id, showVersions.SelectedIndex);
                        List<PositionAttribute> dbPositionList = component.DataAccessor.GetPositions(selectedSchedule.Id, showVersions.SelectedIndex);

            List<Position> additionPositions = new List<Position>();
            foreach (PositionAttribute attr in dbPositionList)
            {
                Position p = positions.Find(x => x.Id == attr.PositionId);
                p.Released = attr.Released;
                p.ReleaseDate = attr.ReleaseDate;
                additionPositions.Add(p);
            }

            // Each p is the same object already in positions, so removing matches and appending
            // them keeps the updated values and only moves those positions to the end.
            positions.RemoveAll(x => additionPositions.Exists(y => x.Id == y.Id));// удаляем все, для которых есть допесенения в полкасах
            positions.AddRange(additionPositions);//добавляем все допесения в полках
            return positions;
        }

        /// <summary>
        /// Returns one entry keyed by an empty string; its document is null when no schedule is
        /// selected.
        /// </summary>
        public Dictionary<string, XmlDocument> GetTable()
        {
            DateTime beginDate = datePicker.Value;
            Schedule selectedSchedule = ((MediaPlanner.ObjectModel.Schedule)schedulesComboBox.SelectedItem);
            int allCount = 0;
            int noCount = 0;

            List<Position> positions = GetPositions();

            XmlDocument doc = null;
            
            if (selectedSchedule != null)
            { 
                // формирование документа
                doc = new XmlDocument();

                // создание корневого элемента
                XmlNode dataNode = doc.CreateNode(XmlNodeType.Element, "tractt:tract-data", "urn:www.tract.ru:solrovan2:report-template");
                doc.AppendChild(dataNode);

                XmlNode reportDataNode = doc.CreateNode(XmlNodeType.Element, "tractt:report-data", String.Empty);
                dataNode.AppendChild(reportDataNode);

               
                foreach (Position pos in positions)
                {
                    // Same day filter as GetValue, but it reads datePicker.Value now instead of
                    // the cached nowDate.
                    if (pos.Date.Day == beginDate.Day && pos.Date.Month == beginDate.Month && pos.Date.Year == beginDate.Year)
                    {
                        if (pos.Released.HasValue)
                        {
                            if (pos.Released.Value) allCount++;
                            else noCount++;
                        }
                        // Each item holds the columns date, roll, released and releasedDate; both
                        // date columns come from ReleaseDate as short date plus short time, or are
                        // empty.
                        XmlNode rowNode = doc.CreateNode(XmlNodeType.Element, "item", "urn:www.tract.ru:solrovan2:report-template");

                        rowNode.AppendChild(ReportHelper.CreateColumn(doc, "date",
                            (pos.ReleaseDate == null ? String.Empty : pos.ReleaseDate.Value.ToShortDateString() + " " + pos.ReleaseDate.Value.ToShortTimeString())));

                        string roll = "";
                        // Roll text comes from the first phonogram of the position's media plan
                        // with the same PlanNumber; if that phonogram has a replacement spot for
                        // this schedule, that spot's text is used instead. It stays empty when
                        // nothing matches.
                        foreach (Phonogram ph in pos.MediaPlan.Phonograms)
                        {
                            if (ph.PlanNumber == pos.PlanNumber)
                            {
                                ReplacementSpot substSpot = ph.SubstSpots.Find(replSpot => replSpot.ScheduleId == selectedSchedule.Id);
                                Phonogram phonogram = substSpot != null ? substSpot.Spot : ph;

                                roll = phonogram.Text;
                                break;
                            }
                        }

                        // Escape turns the XML special characters <, >, &, " and ' into entities
                        // before the text becomes a column value.
                        rowNode.AppendChild(ReportHelper.CreateColumn(doc, "roll", SecurityElement.Escape(roll)));
                        rowNode.AppendChild(ReportHelper.CreateColumn(doc, "released",
                            pos.Released == null ? "null" : pos.Released.ToString()));
                        rowNode.AppendChild(ReportHelper.CreateColumn(doc, "releasedDate",
                            (pos.ReleaseDate == null ? String.Empty : pos.ReleaseDate.Value.ToShortDateString() + " " + pos.ReleaseDate.Value.ToShortTimeString())));

                        reportDataNode.AppendChild(rowNode);
                    }
                }
                
            }

            Dictionary<string, XmlDocument> result = new Dictionary<string, XmlDocument>();
            result.Add(String.Empty, doc);
            return result;
        }

        /// <summary>
        /// The report name is the form's caption.
        /// </summary>
        public string ReportName
        {
            get { return this.Text; }
        }
        #endregion

        private void OnNetworkChanged(object sender, EventArgs e)
        {
            Network selectedNetwork = (Network)networksСomboBox.SelectedItem;
            // Leaves the schedule list unchanged when no network is selected.
            if (selectedNetwork == null) return;

            List<Schedule> schedules = component.DataAccessor.GetSchedulesByNetwork(selectedNetwork);
            
            
            // OK and the schedule box are enabled together only when the network has at least one
            // schedule.
            acceptButton.Enabled = schedulesComboBox.Enabled = (schedules.Count > 0);
            schedulesComboBox.DataSource = schedules;
            schedulesComboBox.ValueMember = "Id";
            schedulesComboBox.DisplayMember = "Name";
        }
        
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        System.ComponentModel.IContainer components; 
        private ComboBox schedulesComboBox;
        private Label frequencyLabel;
        private Button acceptButton;
        private Label label1;
        private DateTimePicker datePicker;
        private ComboBox networksСomboBox;
        private Label label2;
        private Button CancelBtn;
        private ComboBox showVersions;
        private Label label4;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TechnicalReportForm));
            this.schedulesComboBox = new System.Windows.Forms.ComboBox();
            this.frequencyLabel = new System.Windows.Forms.Label();
            this.acceptButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.datePicker = new System.Windows.Forms.DateTimePicker();
            this.networksСomboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.showVersions = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // schedulesComboBox
            // 
            resources.ApplyResources(this.schedulesComboBox, "schedulesComboBox");
            this.schedulesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.schedulesComboBox.FormattingEnabled = true;
            this.schedulesComboBox.Name = "schedulesComboBox";
            // 
            // frequencyLabel
            // 
            resources.ApplyResources(this.frequencyLabel, "frequencyLabel");
            this.frequencyLabel.Name = "frequencyLabel";
            // 
            // acceptButton
            // 
            resources.ApplyResources(this.acceptButton, "acceptButton");
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // datePicker
            // 
            resources.ApplyResources(this.datePicker, "datePicker");
            this.datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePicker.Name = "datePicker";
            // 
            // networksСomboBox
            // 
            resources.ApplyResources(this.networksСomboBox, "networksСomboBox");
            this.networksСomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.networksСomboBox.FormattingEnabled = true;
            this.networksСomboBox.Name = "networksСomboBox";
            this.networksСomboBox.SelectedIndexChanged += new System.EventHandler(this.OnNetworkChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // showVersions
            // 
            resources.ApplyResources(this.showVersions, "showVersions");
            this.showVersions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.showVersions.FormattingEnabled = true;
            this.showVersions.Name = "showVersions";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // TechnicalReportForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.showVersions);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.networksСomboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.datePicker);
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.schedulesComboBox);
            this.Controls.Add(this.frequencyLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TechnicalReportForm";
            this.Load += new System.EventHandler(this.TechnicalReportForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #region IDialogReportParams Members

        /// <summary>
        /// The explicit interface member sends callers that hold an IDialogReportParams to
        /// Form.ShowDialog, so they get the modal result.
        /// </summary>
        DialogResult IDialogReportParams.ShowDialog()
        {
            return ShowDialog();
        }

        #endregion
    }
}
