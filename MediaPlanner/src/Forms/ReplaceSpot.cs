/*
 * Dialog for one phonogram in the current schedule, choosing whether its own (federal) version or
 * a local replacement plays, and picking or editing that replacement. The constructor looks up the
 * existing replacement for this schedule, the local "..." button builds a pending phonogram in
 * ChangedPh, and Apply writes the choice and any pending phonogram into the federal spot's
 * SubstSpots.
 */
using System;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;


namespace MediaPlanner.Forms
{
    public partial class ReplaceSpot : Form
    {
        private Schedule CurrentSchedule;
        private MediaPlannerControl MpComponent;
        /// <summary>
        /// The phonogram being replaced and its replacement entry for CurrentSchedule; LocalSpot
        /// stays null until one exists or Apply creates it.
        /// </summary>
        private Phonogram FederalSpot;
        private ReplacementSpot LocalSpot;

        /// <summary>
        /// Pending replacement phonogram; nothing is stored on LocalSpot until Apply.
        /// </summary>
        private Phonogram ChangedPh;

        /// <param name="component">может быть null</param>
        /// <param name="ph">Замещаемый спот</param>
        /// <param name="schedule">Текущее расписание</param>
        public ReplaceSpot(MediaPlannerControl component, Phonogram ph, Schedule schedule)
        {
            InitializeComponent();
            MpComponent = component;
            FederalSpot = ph;
            CurrentSchedule = schedule;
            UpdateFormState();
        }

        private void UpdateFormState()
        {
            FederalSpotCheck.Checked = FederalSpot.IsFederalSpot;
            LocalSpotCheck.Checked = !FederalSpot.IsFederalSpot;

            FederalSpotName.Text = FederalSpot.GetPhonogramItemText();
            //Precondition: Только одно локальность на расписание
            LocalSpot = FederalSpot.SubstSpots.Find(spot => spot.ScheduleId == CurrentSchedule.Id);


            if (LocalSpot == null) return;
            if (LocalSpot.Spot == null) return;
            LocalSpotName.Text = LocalSpot.Spot.Text;
        }

        private void ChangeFederalSpot_Click(object sender, EventArgs e)
        {
            // Passes the federal phonogram itself, not a clone, and ignores the result.
            PhonogramInput.Edit(MpComponent, FederalSpot, this);
        }

        private void ChangeLocalSpot_Click(object sender, EventArgs e)
        {
            // Show-type spots get their replacement assembled from external phonograms; other
            // types go through the phonogram editor.
            if (FederalSpot.Type.IsShowSpot())
            {
                if (MpComponent == null)
                    return;

                var spotList = MpComponent.DataAccessor.GetExternalPhonograms(this);

                // An empty list leaves ChangedPh and the name box unchanged.
                if (spotList.Count == 0)
                    return;

                // ChangedPh is reused across clicks; its inner list is cleared and rebuilt each
                // time, and ownership fields are copied from the federal spot.
                if (ChangedPh == null)
                    ChangedPh = new Phonogram(MpComponent);

                ChangedPh.MediaPlan = FederalSpot.MediaPlan;
                ChangedPh.CovenanteeID = FederalSpot.CovenanteeID;
                ChangedPh.Covenantee = FederalSpot.Covenantee;
                ChangedPh.Type = FederalSpot.Type;

                ChangedPh.InnerPhonograms.Clear();
                foreach (ExternalPhonogram spot in spotList)
                {
                    ChangedPh.InnerPhonograms.Add(null, null, spot);
                }

                LocalSpotName.Text = ChangedPh.Text;
                // An existing replacement keeps its NewSpotId, given to the new phonogram and to
                // its last inner phonogram.
                if (LocalSpot != null)
                {
                    ChangedPh.Id = LocalSpot.NewSpotId;
                    if (ChangedPh.InnerPhonograms.Count > 0)
                    {
                        var innerPh = ChangedPh.InnerPhonograms[ChangedPh.InnerPhonograms.Count - 1];
                        innerPh.Id = LocalSpot.NewSpotId;
                    }
                }
            }
            else
            {
                Phonogram ph = null;
                if (LocalSpot != null && LocalSpot.Spot != null)
                {
                    // Edits a deep clone so that cancelling the editor leaves LocalSpot.Spot
                    // unchanged.
                    ph = LocalSpot.Spot.DeepClone();
                    if (!PhonogramInput.Edit(MpComponent, ph, this))
                        return;
                    ph.Id = LocalSpot.NewSpotId;
                    // Restores inner ids by position up to the shorter list: with 3 original inner
                    // phonograms and 2 after editing, ids 0 and 1 are copied and the loop stops at
                    // 2.
                    for (int i = 0; i < LocalSpot.Spot.InnerPhonograms.Count; i++)
                    {
                        var innerPh = LocalSpot.Spot.InnerPhonograms[i];
                        if (ph.InnerPhonograms.Count <= i)
                            break;
                        var innerPhClone = ph.InnerPhonograms[i];
                        innerPhClone.Id = innerPh.Id;
                    }
                }
                else
                {
                    // No replacement yet, so a new phonogram is requested from the federal spot
                    // type's template; null means the user gave none.
                    ph = PhonogramInput.Get(MpComponent, FederalSpot.Type.Template, FederalSpot.Type.ShowType);
                }

                if (ph == null)
                    return;

                ChangedPh = ph;
                ChangedPh.MediaPlan = FederalSpot.MediaPlan;
                ChangedPh.CovenanteeID = FederalSpot.CovenanteeID;
                ChangedPh.Covenantee = FederalSpot.Covenantee;
                ChangedPh.Type = FederalSpot.Type;
                LocalSpotName.Text = ChangedPh.Text;
            }
        }

        /// <summary>
        /// The Apply button has DialogResult OK, so the dialog closes with OK whichever return path
        /// this takes.
        /// </summary>
        private void Apply_Click(object sender, EventArgs e)
        {
            try
            {
                if (FederalSpot == null) return;

                // The federal/local choice is saved even when no new replacement was picked.
                if (LocalSpot != null)
                    LocalSpot.LocalSpotUsed = LocalSpotCheck.Checked;

                if (ChangedPh == null)
                    return;

                if (LocalSpot == null)
                {
                    LocalSpot = CreateSpot(ChangedPh);
                    FederalSpot.SubstSpots.Add(LocalSpot);

                }
                else
                {
                    LocalSpot.Spot = ChangedPh;
                }
            }
            catch (Exception ex)
            {
                if (MpComponent.CallbackTable != null)
                    MpComponent.CallbackTable.SendMessage(MessageType.Error, String.Format("{0}\n{1}", ex.Message, ex.StackTrace));
                return;
            }
        }

        /// <summary>
        /// Links the replacement to the federal spot's id and the current schedule's id, the key
        /// UpdateFormState uses to find it again.
        /// </summary>
        private ReplacementSpot CreateSpot(Phonogram ph)
        {
            ReplacementSpot spot = new ReplacementSpot(ph);
            spot.SpotId = FederalSpot.Id;
            spot.ScheduleId = CurrentSchedule.Id;
            spot.LocalSpotUsed = LocalSpotCheck.Checked;
            return spot;
        }
    }
}
