/*
 * Previews which plan applies on a date: each change of the date picker reloads the preview from
 * the plans folder, using the lines, axes and zoom taken from the PlansByDay editor, and the title
 * shows the found plan's name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Solrovan.PlanGrid.RetranslationPlanGrid
{
    /// <summary>
    /// Shows the plan in force on the chosen date, with the editor's lines and zoom.
    /// </summary>
    public class frmRetranslationPlanPreview : Form
    {
        private readonly RetranslationPlanPreview Preview;
        private readonly DateTimePicker dtpDate;
        private readonly string PlansPath;
        private readonly IPlanInformation PlanInformation;
        private readonly PlansByDay Plans;

        public frmRetranslationPlanPreview(DateTime date, string path, IPlanInformation info, PlansByDay plans, MessageHandler onerror)
        {
            PlansPath = path;
            PlanInformation = info;
            Plans = plans;
            ClientSize = new Size(800, 400);
            Preview = new RetranslationPlanPreview();
            Preview.Dock = DockStyle.Fill;
            Preview.Error += onerror;
            Preview.Zoom = plans.Zoom;
            dtpDate = new DateTimePicker();
            dtpDate.Dock = DockStyle.Top;
            dtpDate.Value = date;
            dtpDate.ValueChanged += (s, e) => LoadPlan();
            // Adding the filling preview before the top-docked picker lets the picker take its
            // strip first and the preview fill the rest.
            Controls.Add(Preview);
            Controls.Add(dtpDate);
            LoadPlan();
        }

        private void LoadPlan()
        {
            string name, fullpath;
            Preview.LoadPlanInView(dtpDate.Value, PlansPath, PlanInformation, Plans.LinesNames, Plans.LineAxis, out name, out fullpath);
            // A null name from the preview means no plan covers the date, and the title then shows
            // "(no plan)".
            Text = Localization.Getting.EO("Plan view: ", "Просмотр плана: ") + (name ?? Localization.Getting.EO("(no plan)", "(нет плана)"));
        }
    }
}
