/*
 * Edits a macro in a modal form built in code, with a name box and a checked list of presets. A
 * preset starts checked where the macro already holds its id. On OK the edits go into a clone, and
 * the owner's name check runs first. The clone then goes to the owner's save handler together with
 * one shared result object. The form closes with OK only when that result object reports a
 * SuccessResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using D3API.Common.Generic;
using MatrixTypes;

namespace RouterManualControl
{
    /// <summary>
    /// Редактор макроса: имя и пресеты, которые он применяет. OK checks the name with
    /// OnCheckMacrosName (true: another macro has it), then hands a copy of the macro to
    /// OnTryToSaveMacros, and closes when the matrix has saved it. The macro given is not changed.
    /// </summary>
    public class MacrosEdit : Form
    {
        private readonly MacrosItem macros;
        private readonly TextBox NameTextBox = new TextBox { Location = new Point(90, 12), Width = 250 };
        private readonly CheckedListBox PresetsListBox = new CheckedListBox { Location = new Point(90, 44), Size = new Size(250, 120),
            CheckOnClick = true, DisplayMember = "UserName" };
        /// <summary>
        /// One result object serves every OK press. Its handler, added once in the constructor,
        /// closes the form with OK on a SuccessResult and ignores any other result, so a failed
        /// save leaves the form open for another try.
        /// </summary>
        private readonly IAcyncResult acyncResult = new AcyncResult();

        public event Func<MacrosItem, bool> OnCheckMacrosName;
        public event Action<Form, MacrosItem, IAcyncResult> OnTryToSaveMacros;

        public MacrosEdit(MacrosItem macrosItem, ThreadSafeList<ICustomItem> presets)
        {
            macros = macrosItem;
            Text = "Macro";
            ClientSize = new Size(352, 210);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            NameTextBox.Text = macros.UserName;
            foreach (ICustomItem preset in presets.Collections())
                PresetsListBox.Items.Add(preset, macros.Presets.Contains(preset.Id));
            // The OK button has no DialogResult, so pressing it never closes the form by itself.
            Button okButton = new Button { Text = "OK", Location = new Point(184, 176) };
            Button cancelButton = new Button { Text = "Cancel", Location = new Point(265, 176), DialogResult = DialogResult.Cancel };
            okButton.Click += OkButton_Click;
            Controls.AddRange(new Control[] { new Label { Text = "Name", Location = new Point(12, 15), AutoSize = true }, NameTextBox,
                new Label { Text = "Presets", Location = new Point(12, 44), AutoSize = true }, PresetsListBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            acyncResult.OnAcyncResultEvent += result =>
            {
                if (result is SuccessResult)
                    DialogResult = DialogResult.OK;
            };
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            MacrosItem edited = (MacrosItem)macros.Clone();
            edited.UserName = NameTextBox.Text;
            // The preset list is replaced, not edited: it holds the ids of the checked presets in
            // list order, so unchecked ones drop out.
            edited.Presets = new List<string>();
            foreach (ICustomItem preset in PresetsListBox.CheckedItems)
                edited.Presets.Add(preset.Id);
            // A true answer shows the warning and keeps the form open; with no subscriber the
            // check is skipped.
            if (OnCheckMacrosName != null && OnCheckMacrosName(edited))
            {
                MessageBox.Show(this, string.Format(Properties.Resources.MacrosNameExists, edited.UserName), Properties.Resources.Warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // With no save subscriber nothing is sent and the form stays open.
            if (OnTryToSaveMacros != null)
                OnTryToSaveMacros(this, edited, acyncResult);
        }
    }
}
