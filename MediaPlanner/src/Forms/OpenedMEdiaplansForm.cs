/*
 * Shows a read-only grid of locked media plans, one row per LockedObject with its Name and Owner
 * in column order. The dialog only displays them and closes with Cancel.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.Forms
{
    public partial class OpenedMediaplansForm : Form
    {
        public OpenedMediaplansForm(List<LockedObject> lockedMediaplans)
        {
            InitializeComponent();
            FillGridView(lockedMediaplans);
        }

        private void FillGridView(List<LockedObject> lockedMediaplans)
        {
            foreach(LockedObject mediaplan in lockedMediaplans)
            {
                object[] row = {mediaplan.Name, mediaplan.Owner};
                openedMediaplansGridView.Rows.Add(row);
            }
        }
    }
}
