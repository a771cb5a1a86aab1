/*
 * A modal dialog for choosing the input pin and the output pin of a Commutation; on Apply it
 * writes the choice into the same object it was given and closes with OK. The constructor fills
 * two drop-down lists: the inputs sorted by name with a reset entry placed first, and the outputs
 * with unroutable pins removed and then sorted. Apply requires both selections, and choosing the
 * reset entry turns the commutation's action into Remove.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MatrixTypes;


namespace RouterManualControl
{
    public partial class EditCommutation : Form
    {
        /// <summary>
        /// The object passed in by the caller; Apply assigns to it directly, so the caller sees the
        /// edited values after OK.
        /// </summary>
        private Commutation  commutationItem;

        public EditCommutation(Commutation commutation, List<MatrixPin> availableOutputPins, List <MatrixPin> inputPins)
        {
            InitializeComponent();

            commutationItem = commutation;

            var listOfInputPins = new List<MatrixPin>(inputPins);
            // Sorted here, not by the combo boxes: a sorted combo box with a data source moves the
            // reset entry and gives a SelectedValue of another item than SelectedItem.
            listOfInputPins.Sort(CompareByName);
            // Inserted after sorting so it always stays at index 0; picking it at Apply sets the
            // action to Remove.
            listOfInputPins.Insert(0, new FakeMatrixPin("", Properties.Resources.ResetSmall));

            InputPinItemsComboBox.DisplayMember = "UserName";
            InputPinItemsComboBox.ValueMember = "Id";
            InputPinItemsComboBox.DataSource = listOfInputPins;
            // When the commutation has no input pin the predicate is false for every pin, so Find
            // returns null and no existing pin is preselected.
            InputPinItemsComboBox.SelectedItem = listOfInputPins.Find(pin => commutation.InputPin != null && pin.Id == commutation.InputPin.Id);

            OutputPinItemsComboBox.DisplayMember = "UserName";
            OutputPinItemsComboBox.ValueMember   = "Id";
            // Masking the flags and comparing with the flag itself tests that single bit, so any
            // pin with MPA_ACAPS_UNROUTABLE set is dropped.
            var listOfOutputPins = availableOutputPins.FindAll(pin => (pin.DefCapsFlags & AudioRouterCapsFlags.MPA_ACAPS_UNROUTABLE) != AudioRouterCapsFlags.MPA_ACAPS_UNROUTABLE);
            listOfOutputPins.Sort(CompareByName);
            OutputPinItemsComboBox.DataSource    = listOfOutputPins;
            OutputPinItemsComboBox.SelectedItem = availableOutputPins.Find(pin => commutation.OutputPin != null && pin.Id == commutation.OutputPin.Id);
            }

        /// <summary>
        /// string.Compare with two strings is culture-sensitive and sorts a null name before any
        /// other name.
        /// </summary>
        private static int CompareByName(MatrixPin pin1, MatrixPin pin2)
        {
            return string.Compare(pin1.UserName, pin2.UserName);
        }

        private void ApplyBtn_Click(object sender, EventArgs e)
        {
            // The output is checked first, so with both lists empty only the output warning
            // appears; returning without setting DialogResult keeps the dialog open.
            if (OutputPinItemsComboBox.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.RequestToSelectOutput, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (InputPinItemsComboBox.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.RequestToSelectInput, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var inputPin = (MatrixPin)InputPinItemsComboBox.SelectedItem;

            commutationItem.InputPin  = inputPin;
            commutationItem.OutputPin = (MatrixPin)OutputPinItemsComboBox.SelectedItem;
            // Reset entry gives Remove; any real pin gives NoMixDealerDriven.
            commutationItem.Action    = inputPin is FakeMatrixPin ? MixAction.Remove : MixAction.NoMixDealerDriven;

            DialogResult = DialogResult.OK;
        }
    }
}
