/*
 * Builds the common-settings dialog in code and reads its data from RouterMatrixManager's static
 * members. The outputs of the active matrix fill the list, and the current PFL pin is preselected.
 * Save writes the chosen pin back into the shared settings object and closes the dialog; Cancel
 * leaves the settings as they were.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MatrixTypes;

namespace RouterManualControl.CmnSettings
{
    /// <summary>
    /// Общие настройки плагинов управления матричными коммутаторами: the PFL output, chosen from
    /// the outputs of the active matrix. Save writes it into RouterMatrixManager's common settings.
    /// </summary>
    public class CmnPlugSettingsForm : Form
    {
        private readonly ComboBox PflOutputComboBox = new ComboBox { Location = new Point(90, 12), Width = 200,
            DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "UserName" };

        public CmnPlugSettingsForm()
        {
            Text = "Common settings";
            ClientSize = new Size(302, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Button saveButton = new Button { Text = "Save", Location = new Point(134, 46) };
            Button cancelButton = new Button { Text = "Cancel", Location = new Point(215, 46), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new Label { Text = "PFL output", Location = new Point(12, 15), AutoSize = true },
                PflOutputComboBox, saveButton, cancelButton });
            IMatrixControl matrix = RouterMatrixManager.MatrixManager.ActiveMatrixControl;
            // With no active matrix the list is empty, so nothing can be chosen.
            List<MatrixPin> outputs = matrix == null ? new List<MatrixPin>() : matrix.OutputPins;
            MatrixPin pfl = RouterMatrixManager.SettingsManager.Settings.CurrentPfl.DstPin;
            PflOutputComboBox.DataSource = outputs;
            // The pin is matched by Id, not by reference, because a PFL pin read from
            // configuration is a separate object built from the id; no match, or no PFL pin, gives
            // null.
            PflOutputComboBox.SelectedItem = outputs.Find(pin => pfl != null && pin.Id == pfl.Id);
            saveButton.Click += (sender, e) =>
            {
                // This stores the pin object from the matrix's list, or null when nothing is
                // selected.
                RouterMatrixManager.SettingsManager.Settings.CurrentPfl.DstPin = (MatrixPin)PflOutputComboBox.SelectedItem;
                DialogResult = DialogResult.OK;
            };
            AcceptButton = saveButton;
            CancelButton = cancelButton;
        }
    }
}
