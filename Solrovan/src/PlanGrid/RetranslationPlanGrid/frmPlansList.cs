/*
 * Hosts a PlansList that fills the dialog and passes the selected plan's name and full name to the
 * caller after it closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Solrovan.PlanGrid.RetranslationPlanGrid
{
    /// <summary>
    /// The plans list as a dialog: closes with OK when a plan is opened.
    /// </summary>
    public class frmPlansList : Form
    {
        private readonly PlansList List;

        public frmPlansList(string path, PlanData opened, IPlanInformation info, MessageHandler onerror)
        {
            Text = Localization.Getting.EO("Plans list", "Список планов");
            ClientSize = new Size(677, 305);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            List = new PlansList();
            List.Dock = DockStyle.Fill;
            List.PlanInformation = info;
            // The error handler is attached before ReloadFromPath, so failures while loading the
            // list already reach onerror.
            List.Error += onerror;
            Controls.Add(List);
            List.ReloadFromPath(path, opened);
        }

        /// <summary>
        /// Both selected values are read from the list when the caller asks for them.
        /// </summary>
        public string SelectedName
        {
            get { return List.SelectedName; }
        }

        public string SelectedFullname
        {
            get { return List.SelectedFullname; }
        }
    }
}
