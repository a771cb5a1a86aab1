/*
 * Shows the control's visible-conflict settings in a grid where each row's Checked flag can be
 * toggled, and writes the edits back on Apply. The constructor copies each setting into a
 * NamedConflictValue row bound to the grid. Apply turns the rows back into ConflictValue entries,
 * replaces the settings list, persists it through DataAccessor and SettingsNode, then logs the
 * change. Cancel closes the form without touching the settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.Forms
{
  /// <summary>
  /// Summary description for VisibleConflicts.
  /// </summary>
  public class VisibleConflicts : Form
  {
            private MediaPlannerControl CurrentControl;
            /// <summary>
            /// Required designer variable.
            /// </summary>
            private System.ComponentModel.IContainer components;
            private System.Windows.Forms.DataGridView DataGridVisibleConflicts;
            private System.Windows.Forms.Button ApplyButton;
            private System.Windows.Forms.Button CancelBtn;
            /// <summary>
            /// These columns bind to the row properties Name, Checked and Conflict, and only
            /// Checked is editable.
            /// </summary>
            private storm.controls.DataGridViewTextBoxColumnEx ConflictType;
            private System.Windows.Forms.DataGridViewCheckBoxColumn Impossible;
            private System.Windows.Forms.DataGridViewTextBoxColumn Conflict;

            public VisibleConflicts(MediaPlannerControl component)
            {
                // Required for Windows Form Designer support
                InitializeComponent();

                // Assigned after InitializeComponent so that the grid exists, and before
                // LoadVisibleConflicts, which reads the settings through this field.
                CurrentControl = component;
                LoadVisibleConflicts();
            }

            private void ApplyButton_Click(object sender, EventArgs e)
            {
                // The in-memory list must be replaced before Save, or the old values would be
                // persisted.
                SaveVisibleConflicts();
                CurrentControl.Settings.Save(CurrentControl.DataAccessor, CurrentControl.SettingsNode);
                CurrentControl.WriteLog("@ Commercial schedule conflict settings was changed", Utilities.Actions.MediaPlannerSettings);
            }
            private void LoadVisibleConflicts()
            {
                var originalArray = CurrentControl.Settings.VisibleConflicts.ToArray();
                var listConflict = new List<NamedConflictValue>();
                foreach (var originalElement in originalArray)
                {
                    listConflict.Add(new NamedConflictValue(originalElement.Conflict, originalElement.Checked));
                }
                // The grid edits these copies, not the settings, so closing without Apply changes
                // nothing; an empty settings list gives an empty grid.
                DataGridVisibleConflicts.DataSource = new List<NamedConflictValue>(listConflict);
            }

            private void SaveVisibleConflicts()
            {
                // This cast holds because LoadVisibleConflicts set DataSource to this list type.
                List<NamedConflictValue> listConflict = (List<NamedConflictValue>)DataGridVisibleConflicts.DataSource;
                var userV = new List<ConflictValue>();
                foreach (var conflict in listConflict)
                {
                    userV.Add(new ConflictValue(conflict.Conflict, conflict.Checked));
                }
                // The whole list is replaced, with one entry per grid row in row order.
                CurrentControl.Settings.VisibleConflicts = new storm.controls.ImmutableList<ConflictValue>(userV);
            }

            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            #region Windows Form Designer generated code
            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisibleConflicts));
                this.DataGridVisibleConflicts = new System.Windows.Forms.DataGridView();
                this.ConflictType = new storm.controls.DataGridViewTextBoxColumnEx();
                this.Impossible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
                this.Conflict = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.ApplyButton = new System.Windows.Forms.Button();
                this.CancelBtn = new System.Windows.Forms.Button();
                ((System.ComponentModel.ISupportInitialize)(this.DataGridVisibleConflicts)).BeginInit();
                this.SuspendLayout();
                // 
                // DataGridVisibleConflicts
                // 
                this.DataGridVisibleConflicts.AllowUserToAddRows = false;
                this.DataGridVisibleConflicts.AllowUserToDeleteRows = false;
                resources.ApplyResources(this.DataGridVisibleConflicts, "DataGridVisibleConflicts");
                this.DataGridVisibleConflicts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ConflictType,
            this.Impossible,
            this.Conflict});
                this.DataGridVisibleConflicts.MultiSelect = false;
                this.DataGridVisibleConflicts.Name = "DataGridVisibleConflicts";
                // 
                // ConflictType
                // 
                this.ConflictType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                this.ConflictType.DataPropertyName = "Name";
                resources.ApplyResources(this.ConflictType, "ConflictType");
                this.ConflictType.Name = "ConflictType";
                this.ConflictType.ReadOnly = true;
                this.ConflictType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
                this.ConflictType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                // 
                // Impossible
                // 
                this.Impossible.DataPropertyName = "Checked";
                resources.ApplyResources(this.Impossible, "Impossible");
                this.Impossible.Name = "Impossible";
                // 
                // Conflict
                // 
                this.Conflict.DataPropertyName = "Conflict";
                resources.ApplyResources(this.Conflict, "Conflict");
                this.Conflict.Name = "Conflict";
                // 
                // ApplyButton
                // 
                resources.ApplyResources(this.ApplyButton, "ApplyButton");
                this.ApplyButton.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.ApplyButton.Name = "ApplyButton";
                this.ApplyButton.UseVisualStyleBackColor = true;
                this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
                // 
                // CancelBtn
                // 
                resources.ApplyResources(this.CancelBtn, "CancelBtn");
                this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.CancelBtn.Name = "CancelBtn";
                this.CancelBtn.UseVisualStyleBackColor = true;
                // 
                // VisibleConflicts
                // 
                resources.ApplyResources(this, "$this");
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.CancelBtn);
                this.Controls.Add(this.ApplyButton);
                this.Controls.Add(this.DataGridVisibleConflicts);
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "VisibleConflicts";
                this.ShowIcon = false;
                this.ShowInTaskbar = false;
                ((System.ComponentModel.ISupportInitialize)(this.DataGridVisibleConflicts)).EndInit();
                this.ResumeLayout(false);

            }
            #endregion
  }
}
