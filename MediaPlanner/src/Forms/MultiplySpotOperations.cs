/*
 * Dialog that applies one spot operation to many spots at once, with the user choosing which media
 * plans, by plan identifier, it touches. The checklist holds the distinct sorted identifiers of
 * the given references. On execute, each reference whose identifier is checked is either passed to
 * OnApplyCommandToSpot, for an operation without a command, or mapped from its ShortCutType to a
 * grid call. All grid edits run inside one batch, followed by a full refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MediaPlanner.Utilities;
using MediaPlanner.ObjectModel;
using Wintellect.PowerCollections;
using MediaPlanner.Properties;

namespace MediaPlanner.Forms
{
    public partial class MultiplySpotOperations : Form
    {
        private OperationType OperationType;
        private MediaGridView GridView;
        /// <summary>
        /// Each pair holds a phonogram reference and an int array. Element 1 and element 0 of that
        /// array are passed, in that order, as the first two arguments of every grid call below.
        /// </summary>
        private List<Pair<ReferenceSet<Phonogram>.ReferenceItem, Int32[]>> SpotReferences;
        /// <summary>
        /// Set while OnItemCheck unchecks items itself, so the ItemCheck events those calls raise
        /// return early instead of recursing.
        /// </summary>
        private bool LockItemCheckCall;

        /// <summary>
        /// Raised only for operations built from a title alone. With no subscriber, such an
        /// operation changes nothing.
        /// </summary>
        public event ApplyCommandToSpot OnApplyCommandToSpot;

        public string OperationText
        {
            get { return OperationLabel.Text; }
            set { OperationLabel.Text = value; }
        }

        public MultiplySpotOperations(OperationType operationType, MediaGridView gridView, List<Pair<ReferenceSet<Phonogram>.ReferenceItem, Int32[]>> refrences)
        {
            InitializeComponent();

            this.OperationType = operationType;
            this.GridView = gridView;
            this.SpotReferences = refrences;
            this.OperationText = operationType.Title;

            FillCheckedList();
        }

        /// <summary>
        /// Duplicates are dropped so each plan appears once however many spots it has. For example,
        /// references from plans B, A and B give the items A and B.
        /// </summary>
        private void FillCheckedList()
        {
            List<String> planIdentifiers = new List<String>();
            foreach (Pair<ReferenceSet<Phonogram>.ReferenceItem, Int32 []> pair in SpotReferences)
            {
                if (!planIdentifiers.Contains(pair.First.Value.PlanIdentifier))
                {
                    planIdentifiers.Add(pair.First.Value.PlanIdentifier);
                }
            }

            planIdentifiers.Sort();

            foreach (String str in planIdentifiers)
            {
                checkedListBox.Items.Add(str);
            }
        }

        private void OnItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the state changes, so clearing every checked item here leaves
            // just the one being checked once the event completes.
            if (OperationType.IsOperationForSingleElement)
            {
                if (LockItemCheckCall) return;

                LockItemCheckCall = true;

                foreach (Int32 i in checkedListBox.CheckedIndices)
                {
                    checkedListBox.SetItemCheckState(i, CheckState.Unchecked);
                }

                LockItemCheckCall = false;
            }

            // CheckedIndices still shows the state before this change. With two items checked and
            // one being unchecked, the count is 2 and the button stays enabled. With one checked
            // and it being unchecked, the count is 1 and the button disables.
            executeButton.Enabled = e.NewValue == CheckState.Checked || checkedListBox.CheckedIndices.Count > 1;
        }

        private void executeButton_Click(object sender, EventArgs e)
        {
            GridView.BeginBatchModifications();
            foreach (Pair<ReferenceSet<Phonogram>.ReferenceItem, Int32 []> pair in SpotReferences)
            {
                if (checkedListBox.CheckedItems.Contains(pair.First.Value.PlanIdentifier))
                {
                    if (OperationType.IsEmpty)
                    {
                        // The block is marked modified only when a subscriber handled the spot.
                        // The continue keeps empty operations out of the switch, and commands
                        // without a case there are skipped.
                        if (OnApplyCommandToSpot != null)
                        {
                            OnApplyCommandToSpot(pair.First);
							GridView.SetBlockModify(pair.Second[1], pair.Second[0]);
                        }
                        continue;
                    }

                    switch (OperationType.Command)
                    {
                        case ShortCutType.EnteredRelease:
                            // The release flag is three-state: true, false, or null for the
                            // floating case.
                            SetExitState(pair.First, pair.Second, true);
                            break;
                        case ShortCutType.ExitRelease:
                            SetExitState(pair.First, pair.Second, false);
                            break;
                        case ShortCutType.FloatingRightRelease:
                            SetExitState(pair.First, pair.Second, null);
                            break;
                        case ShortCutType.BonusedSpot:
                            SetBonusedState(pair.First, pair.Second, true);
                            break;
                        case ShortCutType.NotBonusedSpot:
                            SetBonusedState(pair.First, pair.Second, false);
                            break;
                        case ShortCutType.ClockBound:
                            SetPosition(pair.First, pair.Second, TrailerPlacementMethod.ClockBound);
                            break;
                        case ShortCutType.Unbound:
                            SetPosition(pair.First, pair.Second, TrailerPlacementMethod.Unbound);
                            break;
                        case ShortCutType.FirstInBlock:
                            SetPosition(pair.First, pair.Second, TrailerPlacementMethod.FirstInBlock);
                            break;
                        case ShortCutType.SecondInBlock:
                            SetPosition(pair.First, pair.Second, TrailerPlacementMethod.SecondInBlock);
                            break;
                        case ShortCutType.ThirdInBlock:
                            SetPosition(pair.First, pair.Second, TrailerPlacementMethod.ThirdInBlock);
                            break;
                        case ShortCutType.LastInBlock:
                            SetPosition(pair.First, pair.Second, TrailerPlacementMethod.LastInBlock);
                            break;
                        case ShortCutType.Clear:
                            RemoveSpot(pair.First, pair.Second);
                            break;
                    }
                }
            }
            // Ending the batch and refreshing once after the loop avoids a grid update per spot.
            // Setting DialogResult closes the dialog when it was shown modally.
            GridView.EndBatchModifications();
            GridView.RefreshAll();
            DialogResult = DialogResult.OK;
        }

        private void SetExitState(ReferenceSet<Phonogram>.ReferenceItem phRef, Int32 [] cr, bool? value)
        {
            GridView.SetPhonogramReleased(cr[1], cr[0], phRef.Value.PlanNumber, value, phRef.Number);
        }

        private void SetBonusedState(ReferenceSet<Phonogram>.ReferenceItem phRef, Int32 [] cr, bool state)
        {
            GridView.SetSpotBonusState(cr[1], cr[0], GridView.ConvertPhRefToPhRelease(phRef), state, false);
        }

        private void SetPosition(ReferenceSet<Phonogram>.ReferenceItem phRef, Int32 [] cr, TrailerPlacementMethod placement)
        {
            GridView.SetSpotPlacement(cr[1], cr[0], GridView.ConvertPhRefToPhRelease(phRef), placement, false);
        }

        private void RemoveSpot(ReferenceSet<Phonogram>.ReferenceItem phRef, Int32 [] cr)
        {
            GridView.RemoveTrailer(cr[1], cr[0], phRef.Value, GridView.CurrentVersion, true);
        }
    }

    public class OperationType
    {
        /// <summary>
        /// A title-only operation is empty: Command keeps its default value and execution goes
        /// through the event instead.
        /// </summary>
        public OperationType(string title)
        {
            IsEmpty = true;
            Title = title;
        }

        public OperationType(ShortCutType type)
        {
            IsEmpty = false;
            Command = type;

            // Title stays null when no default shortcut exists for the command.
            MpShortcut shortCut = DefaultShortcut.Get(Command);
            if (null != shortCut)
            {
                Title = shortCut.Description;
            }
        }
                
        public Boolean IsEmpty { get; private set; }

        public ShortCutType Command { get; private set; }

        public String Title { get; private set; }

        public Boolean IsOperationForSingleElement
        {
            get
            {
                if (IsEmpty) return false;

                // Relies on the declared order of ShortCutType: every value declared from
                // ClockBound to LastInBlock counts. Reordering the enum changes which commands
                // limit the checklist to a single plan.
                return (Command >= ShortCutType.ClockBound) && (Command <= ShortCutType.LastInBlock);
            }
        }
    }
}
