/*
 * Dialog that lets the user pick a covenantee, network, schedule and date for an existing media
 * plan, then returns those choices through read-only properties once it closes with OK. Loading
 * sets control permissions first and then fills the lists. Networks are kept only when a tariff
 * scale exists for the plan, and picking a network rebuilds the schedule list through
 * OnNetworkChanged. The OK button is enabled only when all three lists are non-empty, and only
 * then are the plan's current values preselected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;

namespace MediaPlanner.Forms
{
    public partial class MoveMediaPlanForm : Form
    {
        private MediaPlannerControl component;

        MediaPlan mediaPlan;

        /// <summary>
        /// DialogResult starts as Cancel, so closing by any route other than a successful OK leaves
        /// the caller with Cancel. Date is set after InitializeComponent because it writes straight
        /// into the picker.
        /// </summary>
        public MoveMediaPlanForm(MediaPlannerControl component, MediaPlan mediaPlan)
        {
            this.component = component;
            this.mediaPlan = mediaPlan;
            InitializeComponent();
            this.Date = mediaPlan.BeginDate;
            DialogResult = DialogResult.Cancel;
        }

        private void UpdatePermissions()
        {
            if (component.CheckPermission(Solrovan.Sys.RIGHTS.rdMediaScheduler_MediaPlanEdit_Covenantee, true))
            {
                covenanteeComboBox.Enabled = true;
                covenanteeLabel.Enabled = true;
            }
            else
            {
                covenanteeComboBox.Enabled = false;
                covenanteeLabel.Enabled = false;
            }

            if ( component.CheckPermission( Solrovan.Sys.RIGHTS.rdMediaScheduler_MediaPlanEdit_ScheduleEdit, true ) )
            {
                channelsComboBox.Enabled = true;
                schedulesComboBox.Enabled = true;
                scheduleLabel.Enabled = true;
            }
            else
            {
                channelsComboBox.Enabled = false;
                schedulesComboBox.Enabled = false;
                scheduleLabel.Enabled = false;
            }
        }

        private void UpdateComboBoxes()
        {
            List<Network> list = new List<Network>();
            // Networks are filtered by a Tariffication bound to this plan, so a network with no
            // tariff scale for the plan never appears in the list.
            Tariffication tariffication = new Tariffication(this.component);
            tariffication.MediaPlan = this.mediaPlan;
            foreach (Network network in this.component.DataAccessor.GetNetworks())
            {
                if (tariffication.TariffScaleExists(network)) { list.Add(network);}
            }

            list.Sort(delegate(Network item1, Network item2) {return item1.Name.CompareTo(item2.Name);});
            List<Covenantee> covenanteesList = component.DataAccessor.GetCovenantees();
            covenanteesList.Sort(delegate(Covenantee item1, Covenantee item2) {return item1.Name.CompareTo(item2.Name);});
            this.covenanteeComboBox.DataSource = covenanteesList;
            // Assigning the channels source raises OnNetworkChanged, which is the only place the
            // schedule list gets its source. GetOkButtonState below depends on that having
            // happened.
            this.channelsComboBox.DataSource = list;
            this.okButton.Enabled = GetOkButtonState();
            // When any list is empty nothing is preselected, so the SelectedIndex = 0 lines in
            // UpdateComboBoxValues never run against an empty list.
            if ( okButton.Enabled == false ) return;

            UpdateComboBoxValues();
        }

        /// <summary>
        /// Returns false for a missing or empty source in any of the three lists. Sources are read
        /// back with an as-cast to List&lt;T&gt;, so a source of any other collection type also
        /// counts as missing.
        /// </summary>
        private bool GetOkButtonState()
        {
            List<Network> netList = channelsComboBox.DataSource as List<Network>;
            if ( netList == null ) return false;
            if ( netList.Count == 0 ) return false;
            List<Covenantee> covenanteeList = covenanteeComboBox.DataSource as List<Covenantee>;
            if ( covenanteeList == null ) return false;
            if ( covenanteeList.Count == 0 ) return false;
            List<Schedule> schedules = schedulesComboBox.DataSource as List<Schedule>;
            if ( schedules == null ) return false;
            if ( schedules.Count == 0 ) return false;
            return true;
        }

        private void UpdateComboBoxValues()
        {
            if (covenanteeComboBox.Items.Contains(mediaPlan.Covenantee))
            {
                covenanteeComboBox.SelectedItem = mediaPlan.Covenantee;
            }
            else
            {
                covenanteeComboBox.SelectedIndex = 0;
            }

            // The network is selected before the schedule because a network change replaces the
            // schedule list. A schedule selected first would be lost.
            if (channelsComboBox.Items.Contains(mediaPlan.Network))
            {
                channelsComboBox.SelectedItem = mediaPlan.Network;
            }
            else
            {
                channelsComboBox.SelectedIndex = 0;
            }

            // Only normal plans get a schedule preselected. The Count check is needed because the
            // chosen network may have no schedules.
            if (mediaPlan.PlanType == MediaPlanType.Normal)
            {
                if (schedulesComboBox.Items.Contains(mediaPlan.Schedule))
                {
                    schedulesComboBox.SelectedItem = this.mediaPlan.Schedule;
                }
                else if (schedulesComboBox.Items.Count > 0)
                {
                    schedulesComboBox.SelectedIndex = 0;
                }
            }
        }

        #region Form event handlers

        private void MoveMediaPlanForm_Load(object sender, EventArgs e)
        {
            UpdatePermissions();
            UpdateComboBoxes();
            // Multi-local plans keep their network and schedule whatever the permissions grant,
            // which is why this runs after UpdatePermissions and overrides it.
            if ( mediaPlan.PlanType == MediaPlanType.MultiLocal )
            {
                channelsComboBox.Enabled = false;
                schedulesComboBox.Enabled = false;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each property casts the current selection and returns null when nothing is selected.
        /// </summary>
        public Covenantee Covenantee
        {
            get { return (Covenantee)covenanteeComboBox.SelectedItem; }
        }

        public Network Network
        {
            get { return (Network)channelsComboBox.SelectedItem; }
        }

        public Schedule Schedule
        {
            get { return (Schedule)schedulesComboBox.SelectedItem; }
        }

        public DateTime Date
        {
            get { return MoveDateTimePicker.Value; }
            private set{ MoveDateTimePicker.Value = value; }
        }

        #endregion


        private void okButton_Click(object sender, EventArgs e)
        {
            // Only the covenantee is checked here because its combo box accepts typed text. Text
            // that matches no list item leaves SelectedItem null.
            if (Covenantee == null)
            {
                MessageBox.Show(Resources.Str_ContractorWasNotSelected, Resources.Str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
        }

        private void OnNetworkChanged(object sender, EventArgs e)
        {
            List<Schedule> schedList = new List<Schedule>();
            // Copying into a List<Schedule> is what lets GetOkButtonState recognise the source.
            // The sort by name matches the order of the other lists.
            foreach(Schedule sched in component.DataAccessor.GetSchedulesByNetwork(Network))
            {
                schedList.Add(sched);
            }
            schedList.Sort(delegate(Schedule item1, Schedule item2) { return item1.Name.CompareTo(item2.Name); });
            schedulesComboBox.DataSource = schedList;
            okButton.Enabled = GetOkButtonState();
        }
    }
}
