/*
 * Dialog that collects report parameters for one media plan and passes them to a MediaPlanReport;
 * most interface members just forward to that report. The three-argument constructor creates the
 * report and fills the fields from the plan. The picker, version and schedule handlers push each
 * change into the report or its plan as soon as it happens. The accept button checks the period,
 * copies every option into the report, rebuilds its grid, and stores the four check boxes under
 * the component's settings node for next time. Members that touch MediaPlanReport need the
 * three-argument constructor, since only it assigns that property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Linq;

namespace MediaPlanner.Reports
{
    public partial class MediaPlanReportForm : Form, IReportParams, IDialogReportParams, IMediaPlanEditor
    {
        public MediaPlanReport MediaPlanReport { get; private set; }
        private MediaPlannerControl CurrentComponent;

        private string SettingsPath = "MediaPlanReportForm";
        /// <summary>
        /// Keys are built as SettingsPath, a backslash and a name, e.g.
        /// MediaPlanReportForm\AddDiscount. The array order matches LoadSettings and SaveSettings:
        /// 0 discounts, 1 roll info, 2 empty cells, 3 empty rows.
        /// </summary>
        private string[] SettingNames = new string[] { "AddDiscount", "AddRollInfo", "ViewEmptyCells", "ViewEmptyRows" };

        public MediaPlanReportForm(MediaPlannerControl component)
        {
            // 
            // Required to support the Windows Forms Designer
            //
            InitializeComponent();
            // Stored before LoadSettings, which reads CurrentComponent.SettingsNode.
            CurrentComponent = component;
            FillLocaleVersions();
            LoadSettings();
        }

        public MediaPlanReportForm(MediaPlannerControl component, MediaPlanner.ObjectModel.MediaPlan mediaPlan,
            MediaPlanner.ObjectModel.ReportTypes report_type)
            : this(component)
        {
            // The caption is the report's name. SetUnloadAppType matches templates against this
            // Text and ReportName starts with it, so it is set before both.
            Text = MediaPlanner.ObjectModel.AvailableReports.GetReportByType(report_type).Name;
            // Created before the pickers are set, because changing their values fires
            // OnPeriodBeginChanged and OnPeriodEndChanged, which read MediaPlanReport.
            MediaPlanReport = new MediaPlanReport(component, mediaPlan);
            // Captured before the begin picker changes, because setting that picker runs
            // OnPeriodBeginChanged, which may move the end picker and writes into
            // MediaPlanReport.Mediaplan.
            var planEndDate = mediaPlan.EndDate;
            beginDatePicker.Value = mediaPlan.BeginDate;
            endDatePicker.Value = planEndDate;
            covenanteeTextBox.Text = mediaPlan.Covenantee.Name;
            mediaPlanTextBox.Text = mediaPlan.Name;
            FillLocaleVersions();
            LoadSettings();
            FillSchedulesList(mediaPlan);
            // Установили версию
            SetVersion(mediaPlan.Version);
            SetUnloadAppType();          
        }

        private void LoadSettings()
        {
            var settingsNode = CurrentComponent.SettingsNode;
            // Without a settings node the check boxes keep their designer state.
            if (settingsNode == null)
                return;
            Object buf;
            // A missing value leaves its box unchanged. SaveSettings writes 0 or 1, and
            // Convert.ToBoolean turns any nonzero number into true.
            buf = settingsNode.GetValue(String.Format("{0}\\{1}", SettingsPath, SettingNames[0]));
            if (buf != null)
                addDiscountsCheckBox.Checked = Convert.ToBoolean(buf);
            buf = settingsNode.GetValue(String.Format("{0}\\{1}", SettingsPath, SettingNames[1]));
            if (buf != null)
                addRollInfoCheckBox.Checked = Convert.ToBoolean(buf);
            buf = settingsNode.GetValue(String.Format("{0}\\{1}", SettingsPath, SettingNames[2]));
            if (buf != null)
                viewEmptyCells.Checked = Convert.ToBoolean(buf);
            buf = settingsNode.GetValue(String.Format("{0}\\{1}", SettingsPath, SettingNames[3]));
            if (buf != null)
                viewEmptyRows.Checked = Convert.ToBoolean(buf);
        }

        private void SaveSettings()
        {
            var settingsNode = CurrentComponent.SettingsNode;
            if (settingsNode == null)
                return;
            // Called only from acceptButton_Click, so a cancelled dialog keeps the previously
            // stored settings.
            settingsNode.SetValue(String.Format("{0}\\{1}", SettingsPath, SettingNames[0]), Convert.ToInt32(addDiscountsCheckBox.Checked));
            settingsNode.SetValue(String.Format("{0}\\{1}", SettingsPath, SettingNames[1]), Convert.ToInt32(addRollInfoCheckBox.Checked));
            settingsNode.SetValue(String.Format("{0}\\{1}", SettingsPath, SettingNames[2]), Convert.ToInt32(viewEmptyCells.Checked));
            settingsNode.SetValue(String.Format("{0}\\{1}", SettingsPath, SettingNames[3]), Convert.ToInt32(viewEmptyRows.Checked));
        }

        private void FillLocaleVersions()
        {
            // The handler is detached while filling. In the chained constructor this runs before
            // MediaPlanReport exists, and OnVersionChanged would otherwise dereference it.
            // Removing a handler that is not attached does nothing.
            showVersions.SelectedIndexChanged -= OnVersionChanged;

            showVersions.Items.Clear();
            showVersions.Items.Add(MediaPlanner.Properties.Resources.Str_ManagerVersion);
            showVersions.Items.Add(MediaPlanner.Properties.Resources.Str_TrafficManagerVersion);
            showVersions.Items.Add(MediaPlanner.Properties.Resources.Str_BothVersion);
            // Index 0 is the default; with the handler detached, this choice does not reach the
            // report.
            showVersions.SelectedIndex = 0;

            showVersions.SelectedIndexChanged += OnVersionChanged;
        }

        #region IReportParams Members

        public bool IsDevided
        {
            get { return MediaPlanReport.IsDevided; }
        }

        public void UpdateWindowParams(Report report)
        {
            MediaPlanReport.UpdateWindowParams(report);
            // After the report updates its flags, each option it does not support is disabled and
            // unchecked, so acceptButton_Click cannot send true for it.
            viewEmptyCells.Enabled = MediaPlanReport.HideEmptyCells;
            if (!viewEmptyCells.Enabled)
                viewEmptyCells.Checked = false;
            viewEmptyRows.Enabled = MediaPlanReport.HideEmptyRows;
            if (!viewEmptyRows.Enabled)
                viewEmptyRows.Checked = false;
            addDiscountsCheckBox.Enabled = MediaPlanReport.ShowDiscounts;
            if (!addDiscountsCheckBox.Enabled)
                addDiscountsCheckBox.Checked = false;
        }

        public string GetValue(string key)
        {
            return MediaPlanReport.GetValue(key);
        }

        public string ReportName
        {
            get
            {
                // Joins caption, covenantee name and plan name with underscores, e.g. caption
                // Plan, covenantee A and plan B give Plan_A_B.
                return string.Format("{0}_{1}_{2}", Text, MediaPlanReport.Mediaplan.Covenantee.Name, MediaPlanReport.Mediaplan.Name);
            }
        }

        public Dictionary<string, XmlDocument> GetTable()
        {
            return MediaPlanReport.GetTable();
        }

        public MediaPlanner.ObjectModel.Phonogram GetPhonogram(int number)
        {
            return MediaPlanReport.GetPhonogram(number);
        }

        public List<MediaPlanner.ObjectModel.Phonogram> GetPhonograms()
        {
            throw new NotSupportedException();
        }

        #endregion

        public decimal GetBlockPureCost(MediaPlanner.ObjectModel.GridBlock block)
        {
            return MediaPlanReport.GetBlockPureCost(block);
        }

        private void acceptButton_Click(object sender, EventArgs e)
        {
            // On an inverted period the error icon marks the end picker and the dialog stays open;
            // nothing is copied to the report.
            if (beginDatePicker.Value > endDatePicker.Value)
            {
                eP.SetError(endDatePicker, MediaPlanner.Properties.Resources.Str_DatesPeriodIsIncorrect);
                return;
            }
            // Index 1 maps to version 1; indexes 0 and 2 both map to 0.
            MediaPlanReport.ChangeVersion(showVersions.SelectedIndex == 1 ? 1 : 0);
            // .Date drops the time part, so the report gets whole days.
            MediaPlanReport.BeginDate = beginDatePicker.Value.Date;
            MediaPlanReport.EndDate = endDatePicker.Value.Date;
            MediaPlanReport.HideEmptyCells = viewEmptyCells.Checked;
            MediaPlanReport.HideEmptyRows = viewEmptyRows.Checked;
            MediaPlanReport.ShowDiscounts = addDiscountsCheckBox.Checked;
            MediaPlanReport.ShowRollInfo = addRollInfoCheckBox.Checked;
            // The grid is rebuilt only after every option is assigned. Settings are then saved,
            // and DialogResult OK closes the modal dialog.
            MediaPlanReport.UpdateGrid();
            SaveSettings();
            DialogResult = DialogResult.OK;
        }

        public void SetVersion(int version)
        {
            // Must be within 0..2, the three items FillLocaleVersions adds, or the setter throws.
            // Changing the index runs OnVersionChanged.
            showVersions.SelectedIndex = version;
        }

        /// <summary>
        /// Установили приложение по умолчаниюдля выгрузки
        /// </summary>
        private void SetUnloadAppType()
        {
            // The list holds application names, so the template's choice below is matched by name
            // string.
            UnloadListTypes.DataSource = MediaPlanner.ObjectModel.Applications.GetApplications().Select(x => x.ApplicationName).ToList();

            List<MediaPlanner.ObjectModel.ReportTemplate> templates = CurrentComponent.DataAccessor.GetReportTemplates();

            // The first template whose Name equals the caption wins. With no match, the combo
            // keeps whatever selection the binding gave it.
            foreach(MediaPlanner.ObjectModel.ReportTemplate template in templates)
            {
                if(template.Name == Text)
                {
                    UnloadListTypes.SelectedItem = template.ActiveApplication.ApplicationName;
                    break;
                }
            }
        }

        private void OnDialogLoad(object sender, EventArgs e)
        {
            // For month-only reports the end snaps to the last day of the begin month, e.g. a
            // begin in a 30-day month gives day 30 of that month.
            if (!MediaPlanReport.ShowOneMonthOnly)
                return;
            int days = DateTime.DaysInMonth(beginDatePicker.Value.Year, beginDatePicker.Value.Month);
            endDatePicker.Value = new DateTime(beginDatePicker.Value.Year, beginDatePicker.Value.Month, days);
        }

        private void FillSchedulesList(MediaPlanner.ObjectModel.MediaPlan plan)
        {
            // Copies the plan's items into a new list, so the multilocal preparation and the
            // fallback add work on this list rather than the plan's collection.
            var schedules = new List<MediaPlanner.ObjectModel.Schedule>(plan.ScheduleItems);
            if (plan.PlanType == MediaPlanner.ObjectModel.MediaPlanType.MultiLocal)
            {
                MediaPlanner.ObjectModel.MediaPlannerControlHelper.PrepareRootScheduleForMultilocal(schedules, plan.Schedule);
            }

            // Guarantees at least one item, so SelectedIndex = 0 below is valid.
            if (schedules.Count == 0)
                schedules.Add(plan.Schedule);


            // Member names are set before DataSource so the binding shows schedule names at once.
            // The resulting selection fires OnScheduleItemChanged, which hands the report its
            // schedule.
            schedulesComboBox.ValueMember = "Id";
            schedulesComboBox.DisplayMember = "Name";
            schedulesComboBox.DataSource = schedules;
            schedulesComboBox.SelectedIndex = 0;
        }

        private void OnPeriodBeginChanged(object sender, EventArgs e)
        {
            // Keeps begin no later than end by pushing end forward. That assignment re-enters
            // OnPeriodEndChanged, whose checks then already hold.
            if (beginDatePicker.Value > endDatePicker.Value)
                endDatePicker.Value = beginDatePicker.Value;
            // In month-only mode, e.g. begin moved into a 31-day month while end sits in another
            // month: end becomes day 31 of begin's month.
            if (MediaPlanReport.ShowOneMonthOnly
                && (beginDatePicker.Value.Year != endDatePicker.Value.Year
                || beginDatePicker.Value.Month != endDatePicker.Value.Month))
            {
                int days = DateTime.DaysInMonth(beginDatePicker.Value.Year, beginDatePicker.Value.Month);
                endDatePicker.Value = new DateTime(beginDatePicker.Value.Year, beginDatePicker.Value.Month, days);
            }
            // Each change goes into the plan immediately, not only on accept.
            MediaPlanReport.Mediaplan.BeginDate = beginDatePicker.Value.Date;
        }

        private void OnPeriodEndChanged(object sender, EventArgs e)
        {
            // When end falls before begin, end is raised to begin; begin is not lowered.
            if (beginDatePicker.Value > endDatePicker.Value)
                endDatePicker.Value = beginDatePicker.Value;
            // In month-only mode, begin moves to day 1 of the end's month.
            if (MediaPlanReport.ShowOneMonthOnly &&
                (
                 beginDatePicker.Value.Year != endDatePicker.Value.Year
                 || beginDatePicker.Value.Month != endDatePicker.Value.Month
                ))
                beginDatePicker.Value = new DateTime(endDatePicker.Value.Year, endDatePicker.Value.Month, 1);
            MediaPlanReport.Mediaplan.EndDate = endDatePicker.Value.Date;
        }

        private void OnVersionChanged(object sender, EventArgs e)
        {
            // Uses the same index-to-version mapping as acceptButton_Click.
            MediaPlanReport.ChangeVersion(showVersions.SelectedIndex == 1 ? 1 : 0);
        }

        private void OnScheduleItemChanged(object sender, EventArgs e)
        {
            var selected = schedulesComboBox.SelectedItem as MediaPlanner.ObjectModel.Schedule;
            // SelectedItem is null while the list is empty or the item is not a Schedule.
            if (selected == null)
                return;
            MediaPlanReport.SetSchedule(selected);
        }

        #region IDialogReportParams Members

        /// <summary>
        /// The explicit implementation lets callers that hold only the interface open the form
        /// modally through Form.ShowDialog.
        /// </summary>
        DialogResult IDialogReportParams.ShowDialog()
        {
            return ShowDialog();
        }

        #endregion

    }
}
