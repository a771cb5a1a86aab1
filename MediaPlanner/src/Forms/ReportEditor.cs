/*
 * Dialog that asks for a report name, either new or renaming an existing one, and closes with OK
 * only if the trimmed name is non-empty and not already used by another report template. The
 * two-argument constructor keeps the starting name so that saving an unchanged name skips the
 * duplicate check.
 */
using System.ComponentModel;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.Forms
{
    public partial class ReportEditor : Form
    {
        private string BaseReportName = string.Empty;
        private readonly BindingList<ReportTemplate> ReportTemplates;

        public ReportEditor(BindingList<ReportTemplate> reportTemplates)
        {
            InitializeComponent();
            ReportTemplates = reportTemplates;
        }

        public ReportEditor(string reportName, BindingList<ReportTemplate> reportTemplates)
        {
            InitializeComponent();
            BaseReportName = reportName;
            // Goes through the property, so the text box shows the current name.
            ReportName = reportName;
            ReportTemplates = reportTemplates;
            EditReportButton.Text = "Изменить";
        }

        public string ReportName
        {
            get { return ReportNameTextBox.Text; }
            set { ReportNameTextBox.Text = value; }
        }

        private void EditReportButton_Click(object sender, System.EventArgs e)
        {
            // Only this check is trimmed; callers reading ReportName get the text box contents
            // untrimmed.
            string reportName = ReportName.Trim();
            if (string.IsNullOrEmpty(reportName))
            {
                MessageBox.Show(MediaPlanner.Properties.Resources.Str_InputReportName);
                return;
            }
            // Case-sensitive: renaming "Sales" to "sales" is checked against the list, while
            // keeping "Sales" is not.
            if (BaseReportName != reportName)
            {
                foreach (ReportTemplate report in ReportTemplates)
                {
                    if (report.Name == reportName)
                    {
                        MessageBox.Show(
                            "Отчет с таким именем уже существует",
                            MediaPlanner.Properties.Resources.Str_Warning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning
                        );
                        return;
                    }
                }
            }
            // Setting DialogResult closes the modal dialog with OK, which only happens once both
            // checks pass.
            DialogResult = DialogResult.OK;
        }
    }
}
