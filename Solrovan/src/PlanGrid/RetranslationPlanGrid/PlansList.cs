/*
 * Shows the plan files of one folder in a two-column list and runs the user's actions on them,
 * mostly through RetranslationPlan helpers. ReloadFromPath reads each file through GetPlanData,
 * adds a row with AddItem and stores the file's full path in the row's Tag, except for the open
 * plan's row, whose Tag stays null. Selecting a row reads that file's plan element into the
 * selection fields and IsActive, and UpdateEnabled then works out which buttons and menu items are
 * usable. Edit and Save as ask for new values in a RetranslationPlan dialog and write them with
 * UpdatePlan, which replaces files through a temporary copy. Create, Edit, Delete, Open and Export
 * start disabled and stay so at least until ReloadFromPath has loaded an existing folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Globalization;

namespace Solrovan.PlanGrid.RetranslationPlanGrid
{
    /// <summary>
    /// Lists the *.plan files of one folder and lets the user create, edit, copy, delete and export
    /// them. The plan open elsewhere is shown but protected from changes.
    /// </summary>
    public class PlansList : UserControl
    {
        /// <summary>
        /// Full path of the folder last given to ReloadFromPath. It stays null until the first
        /// reload, and while it is null UpdateEnabled turns the main actions off.
        /// </summary>
        private string datapath;
        /// <summary>
        /// Set together with selected_plan_fullname by the selection handler, and cleared by
        /// Refresh and Save as. Both are null when nothing is selected or when the open plan's row
        /// is selected.
        /// </summary>
        private string selected_plan_name;
        private string selected_plan_fullname;
        /// <summary>
        /// True when the last selection event selected a row rather than deselecting one. Export
        /// depends on it.
        /// </summary>
        private bool isSelected;
        /// <summary>
        /// The plan open elsewhere. Rows whose name equals its Name get a null Tag, so they can't
        /// be edited, deleted or opened from here.
        /// </summary>
        private PlanData opened_plan;
        private IPlanInformation _PlanInformation = null;
        /// <summary>
        /// Active flag of the plan last read for selection or editing. UpdateEnabled starts from
        /// it, so an active selected plan blocks Delete.
        /// </summary>
        private bool IsActive;

        /// <summary>
        /// Passed as the error callback to UpdatePlan from Edit and Save as.
        /// </summary>
        public event MessageHandler Error;

        #region Бегающие элементы

        /// <summary>
        /// Owns the context menu and the image list, which are created with it, and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TextBox txtPath;
        private ListView lstPlanFiles;
        private ColumnHeader colDate;
        private ColumnHeader colName;
        private SplitContainer splitMainContainer;
        private Button btnRefresh;
        private Button btnClose;
        private Button btnOpen;
        private Button btnDelete;
        private Button btnCreate;
        private Button btnEdit;
        private ContextMenuStrip cmnuPlan;
        private ToolStripMenuItem cmnuPlanDelete;
        private ToolStripMenuItem cmnuPlanEdit;
        private ToolStripMenuItem cmnuPlanOpen;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem cmnuPlanRefresh;
        /// <summary>
        /// Image 0 marks an inactive plan and image 1 an active one. AddItem, UpdateItem and
        /// UpdateEnabled all rely on index 1 meaning active.
        /// </summary>
        private ImageList imlStatuses;
        private ToolStripMenuItem cmnuSaveAs;
        private Button btnExportToExcel;

        #endregion Бегающие элементы

        public PlansList()
        {
            // This has to run first, because the texts below go onto controls that it creates.
            InitializeComponent();

            #region Настройка списка

            // With Sorting set, the list compares the items' own text, which is the date column,
            // and new rows are placed in order as they are added.
            lstPlanFiles.Sorting = System.Windows.Forms.SortOrder.Ascending;

            #endregion Настройка списка

            // The column headers and buttons get their localized texts here, replacing the
            // designer's defaults.
            colDate.Text = Localization.Getting.EO("Begin date", "Дата начала");
            colName.Text = Localization.Getting.EO("Name", "Наименование");
            btnCreate.Text = Localization.Getting.EO("Create...", "Создать...");
            btnOpen.Text = Localization.Getting.EO("Open", "Открыть");
            // The context menu entries reuse the button texts, so each menu entry reads the same
            // as its button.
            cmnuPlanOpen.Text = btnOpen.Text;
            btnDelete.Text = Localization.Getting.EO("Delete...", "Удалить...");
            cmnuPlanDelete.Text = btnDelete.Text;
            cmnuSaveAs.Text = Localization.Getting.EO("Save as ...", "Сохранить как ...");
            btnEdit.Text = Localization.Getting.EO("Properties...", "Свойства...");
            cmnuPlanEdit.Text = btnEdit.Text;
            btnClose.Text = Localization.Getting.EO("Close", "Закрыть");
            btnRefresh.Text = Localization.Getting.EO("Refresh", "Обновить список");
            btnExportToExcel.Text = Localization.Getting.EO("Export to Excel", "Экспорт в Excel");
            cmnuPlanRefresh.Text = btnRefresh.Text;
        }

        /// <summary>
        /// Called after every reload, selection change, edit and copy. It checks the folder on disk
        /// each time, so deleting the folder disables the actions at the next call.
        /// </summary>
        private void UpdateEnabled()
        {
            // Every action requires the folder to exist, so a missing or empty path disables them
            // all.
            bool is_enabled_main_operations = (!string.IsNullOrEmpty(datapath) && Directory.Exists(datapath));

            btnCreate.Enabled = is_enabled_main_operations;

            // Editing needs a selected row with a non-null Tag, which rules out the open plan's
            // row.
            btnEdit.Enabled = is_enabled_main_operations && (selected_plan_fullname != null);
            cmnuPlanEdit.Enabled = btnEdit.Enabled;

            // An active plan can never be deleted from here.
            bool any_selected_active = IsActive;
            // A row with image 1 is active. So if any selected row is active, Delete is blocked,
            // even when the focused row is not.
            foreach (ListViewItem item in lstPlanFiles.SelectedItems)
                any_selected_active |= (item.ImageIndex == 1);
            btnDelete.Enabled = is_enabled_main_operations && (selected_plan_fullname != null) && !any_selected_active;
            cmnuPlanDelete.Enabled = btnDelete.Enabled;
            // Save as only needs the folder. SaveAsSelectedPlans itself returns when no plan is
            // selected.
            cmnuSaveAs.Enabled = is_enabled_main_operations;

            // Open and the menu entry follow the same rule as Edit.
            btnOpen.Enabled = is_enabled_main_operations && (selected_plan_fullname != null);
            // This uses isSelected rather than the full name, so the open plan, whose Tag is null,
            // can still be exported.
            btnExportToExcel.Enabled = isSelected & is_enabled_main_operations;
            cmnuPlanOpen.Enabled = btnOpen.Enabled;
        }

        /// <summary>
        /// Returns false after warning the user when the file cannot be read. The out values then
        /// hold null, false and MinValue.
        /// </summary>
        private bool GetPlanData(string filename, out string Name, out bool IsActive, out DateTime Date)
        {
            // The IsActive parameter hides the field of the same name inside this method. Only the
            // caller's out argument decides whether the field is written.
            try
            {
                RetranslationPlan.GetPlanItem(filename, out Name, out IsActive, out Date);
            }
            catch
            {
                // Each unreadable file shows its own warning, so a folder with several bad files
                // shows one box per file during a reload.
                MessageBox.Show(
                    string.Format(Localization.Getting.EO(
                        "Plan file \"{0}\" is invalid and can not be loaded",
                        "Файл плана \"{0}\" не корректен и не может быть загружен"), filename),
                        Localization.Getting.EO("Warning", "Внимание"), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning);

                // MinValue is the "no date" value that AddItem and UpdateItem show as "(no date)".
                Name = null;
                IsActive = false;
                Date = DateTime.MinValue;

                return false;
            }

            return true;
        }


        #region Событие изменения выбранного плана

        /// <summary>
        /// Carries one plan's path, name, active flag and date. Date is MinValue when the plan has
        /// none.
        /// </summary>
        public class PlanEventArgs : EventArgs
        {
            /// <summary>
            /// Backing fields for the properties below. The constructor fills all four.
            /// </summary>
            private string _Name;
            private string _FullName;
            private bool _Active;

            /// <summary>
            /// This default is always replaced, because the only constructor assigns the date it is
            /// given.
            /// </summary>
            private DateTime _Date = DateTime.MinValue;

            /// <summary>
            /// The name and path go through their properties, and the flag and date straight into
            /// the fields. The result is the same either way.
            /// </summary>
            public PlanEventArgs(string fullname, string name, bool active, DateTime date)
            {
                FullName = fullname;
                Name = name;
                _Active = active;
                _Date = date;
            }

            public string FullName
            {
                get { return _FullName; }
                set { _FullName = value; }
            }

            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }

            public bool Active
            {
                get { return _Active; }
                set { _Active = value; }
            }

            public DateTime Date
            {
                get { return _Date; }
                set { _Date = value; }
            }
        }

        /// <summary>
        /// SelectedPlan and ClickItem are public so that a host can subscribe.
        /// </summary>
        public delegate void PlanEventHandler(object sender, PlanEventArgs e);
        public event PlanEventHandler SelectedPlan;

        public event EventHandler ClickItem;

        /// <summary>
        /// Checking for null avoids a NullReferenceException when no handler is attached.
        /// </summary>
        private void OnSelectedPlan(object sender, PlanEventArgs e)
        {
            if (SelectedPlan != null)
            {
                SelectedPlan(sender, e);
            }
        }

        private void OnClickItem(object sender, EventArgs e)
        {
            if (ClickItem != null)
            {
                ClickItem(sender, e);
            }
        }

        #endregion

        #region Действия с планами

        /// <summary>
        /// Works on the focused row, which may not be one of the selected rows. If the file can't
        /// be read, a warning is shown and the row stays as it was.
        /// </summary>
        public void ReloadCurrentItem()
        {
            if (lstPlanFiles.FocusedItem == null)
                return;

            // The focused row's Tag is the path that AddItem or UpdateItem stored, or null for the
            // open plan's row.
            ListViewItem item = lstPlanFiles.FocusedItem;
            string filename = (string)item.Tag;

            string name;
            bool is_active;
            DateTime date;

            if (!GetPlanData(filename, out name, out is_active, out date))
                return;

            // The row is passed its own path again, so its Tag is recomputed by the open-plan
            // rule.
            UpdateItem(item, date, is_active, name, filename);
        }

        /// <summary>
        /// Rebuilds the whole list from disk. Any exception from the path or folder calls still
        /// reaches the caller once the finally block has run.
        /// </summary>
        public void ReloadFromPath(string path, PlanData opened)
        {
            // This is stored before any rows are added, because AddItem compares each name with
            // it.
            opened_plan = opened;

            lstPlanFiles.BeginUpdate();
            // The old rows are cleared before the try, so after a failed reload the list is empty.
            lstPlanFiles.Items.Clear();

            try
            {
                // An invalid path throws here. The finally block still ends the list update.
                path = Path.GetFullPath(path);
                txtPath.Text = path;

                // The folder is recorded before it is listed. If GetFiles then throws for a
                // missing folder, UpdateEnabled sees Directory.Exists fail and disables the
                // actions.
                datapath = path;
                ListViewItem focus_item = null;
                // Only files ending in .plan in this folder are read; subfolders are not searched.
                foreach (string filename in Directory.GetFiles(path, "*.plan"))
                {
                    string name;
                    bool is_active;
                    DateTime date;

                    // A file that fails to read has already shown its warning, and it gets no row.
                    if (GetPlanData(filename, out name, out is_active, out date))
                    {
                        // Plans with an empty name are left out of the list.
                        if (name != null && name.Length > 0)
                        {
                            ListViewItem item = AddItem(date, is_active, name, filename);

                            // Only the first row whose name matches the open plan gets focus.
                            if ((focus_item == null) && (opened_plan != null) && (opened_plan.Name == name))
                                focus_item = item;
                        }
                    }
                }

                // Dates are shown as yyyy.MM.dd, so sorting by the text of the first column orders
                // rows by date.
                lstPlanFiles.Sort();

                if (focus_item != null)
                {
                    focus_item.EnsureVisible();
                    // Selecting the row raises ItemSelectionChanged. The open plan's row has a
                    // null Tag, so the handler leaves the selection fields null.
                    focus_item.Selected = true;
                }
            }
            finally
            {
                // EndUpdate is in finally so the list is never left frozen after an exception.
                lstPlanFiles.EndUpdate();
                UpdateEnabled();
            }
        }

        /// <summary>
        /// Appends one row and returns it so the caller can focus or select it.
        /// </summary>
        private ListViewItem AddItem(DateTime date, bool is_active, string name, string filename)
        {
            // The first column holds the date, or a localized "(no date)" for MinValue. UpdateItem
            // writes the same text.
            ListViewItem item = lstPlanFiles.Items.Add(date == DateTime.MinValue ? Localization.Getting.EO("(no date)", "(не задана)") : date.ToString("yyyy.MM.dd"));
            // Image 1 marks an active plan. UpdateEnabled reads this index to block deletion.
            item.ImageIndex = is_active ? 1 : 0;
            // Sub-item 1 holds the plan name. Delete, Export and selection all read the name from
            // here.
            item.SubItems.Add(name);
            // The plan currently open elsewhere keeps a null Tag. Selecting it then yields no full
            // name, so Edit, Delete and Open stay disabled for it. File.Exists(null) is false, so
            // deletion skips it.
            item.Tag = Path.GetFullPath(filename);
            if (opened_plan != null && name == opened_plan.Name)
                item.Tag = null;

            return item;
        }

        /// <summary>
        /// Rewrites an existing row in place, using the same cell layout as AddItem.
        /// </summary>
        private void UpdateItem(ListViewItem item, DateTime date, bool is_active, string name, string filename)
        {
            // Without a file name the row is left unchanged.
            if ((item == null) || (filename == null))
                return;

            // Sub-item 0 is the row's own text, so this is the date cell.
            item.SubItems[0].Text = date == DateTime.MinValue ? Localization.Getting.EO("(no date)", "(не задана)") : date.ToString("yyyy.MM.dd");
            item.ImageIndex = is_active ? 1 : 0;
            item.SubItems[1].Text = name;
            // Same rule as AddItem: a rename onto the open plan's name nulls the Tag, so that row
            // can no longer be edited or deleted.
            item.Tag = Path.GetFullPath(filename);
            if (opened_plan != null && name == opened_plan.Name)
                item.Tag = null;
        }

        /// <summary>
        /// Rewrites a plan file with the given changes and returns true only when the new file is
        /// in place. A null name keeps the current file name.
        /// </summary>
        public static bool UpdatePlan(string fullname, string name, bool? active, DateTime? date, IPlanInformation planinfo, MessageHandler onerror)
        {
            // A missing source ends the method at once, before any dialog or file change.
            if (!File.Exists(fullname)) return false;

            // Name alone is not enough. At least one of active or date must be given, or nothing
            // is written and false is returned.
            if (active == null && date == null)
                return false;

            // If the plan can't be loaded, nothing on disk changes.
            PlanData pd = RetranslationPlan.LoadPlan(fullname, planinfo, onerror);
            if (pd == null)
                return false;

            // Only the values that are given change. The rest keep what LoadPlan read from the
            // file.
            if (name != null)
                pd.Name = name;
            if (active != null)
                pd.IsActive = active.Value;
            if (date != null)
                pd.Date = date.Value;

            // This keeps the original path. fullname is reassigned below to the renamed target.
            string filename_tomove = fullname;

            // A rename keeps the folder and changes only the file name. For example,
            // plans\Old.plan renamed to "New" becomes plans\New.plan.
            if (name != null)
                fullname = Path.Combine(Path.GetDirectoryName(fullname), name + ".plan");

            // The temporary file sits next to the target and takes the target's name, which is the
            // new one after a rename. For example, "Week 12.plan" becomes "Week 12___.tmp" in the
            // same folder.
            string filename_temp = Path.Combine(Path.GetDirectoryName(fullname), Path.GetFileNameWithoutExtension(fullname) + "___.tmp");

            // This loop ends either when the stale file is gone or when the user declines to
            // retry.
            while (true)
            {
                try
                {
                    // A stale temporary file must be removed first. The user may retry or cancel,
                    // and cancelling leaves the plan untouched.
                    if (File.Exists(filename_temp)) File.Delete(filename_temp);
                    break;
                }
                catch
                {
                    if (MessageBox.Show(
                        Localization.Getting.EO("Can not delete file: ", "Не удается удалить файл: ") + filename_temp,
                        Localization.Getting.EO("Warning", "Внимание"), 
                        MessageBoxButtons.RetryCancel, 
                        MessageBoxIcon.Warning) != DialogResult.Retry) 
                        return false;
                }
            }

            // keep_temp is true only between deleting the original and finishing the copy. If the
            // copy fails in that window, finally keeps the temporary file, which is then the only
            // full copy of the plan.
            bool keep_temp = false;
            try
            {
                // The new contents are written to the temporary file first. The original is only
                // deleted after a complete copy exists on disk.
                RetranslationPlan.SavePlan(pd, filename_temp);

                while (true)
                {
                    // The original path is deleted even when it equals the target, and the copy
                    // below recreates it.
                    if (File.Exists(filename_tomove))
                    {
                        try
                        {
                            // The original is gone from here on, so the temporary file must
                            // survive until the copy succeeds.
                            File.Delete(filename_tomove);
                            keep_temp = true;
                            break;
                        }
                        catch
                        {
                            // Cancelling here leaves the original in place. keep_temp is still
                            // false, so finally removes the temporary file.
                            if (MessageBox.Show(
                                Localization.Getting.EO("Can not delete/overwrite file: ", "Не удается удалить/перезаписать файл: ") + fullname,
                                Localization.Getting.EO("Warning", "Внимание"),
                                MessageBoxButtons.RetryCancel,
                                MessageBoxIcon.Warning) != DialogResult.Retry)
                                return false;
                        }
                    }
                    else
                        break;
                }

                // When renamed onto a name that already has a file, that file is replaced. Without
                // a rename, fullname equals filename_tomove, which is already gone.
                if (File.Exists(fullname)) File.Delete(fullname);
                // The file is copied rather than moved, so the temporary file is still there
                // afterwards, and finally deletes it because keep_temp is reset.
                File.Copy(filename_temp, fullname);
                keep_temp = false;
            }
            catch
            {
                // Any failure in SavePlan, the delete or the copy ends up here as one generic
                // warning.
                MessageBox.Show(
                    Localization.Getting.EO("Plan file could not be saved", "Файл плана не удалось сохранить"),
                    Localization.Getting.EO("Warning", "Внимание"), 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (!keep_temp && File.Exists(filename_temp))
                {
                    File.Delete(filename_temp);
                }
            }
            // True only after the copy into fullname has completed.
            return true;
        }

        /// <summary>
        /// Asks once for all selected rows, then deletes their files one at a time.
        /// </summary>
        public void DeleteSelectedPlans()
        {
            if (lstPlanFiles.SelectedItems.Count == 0) return;

            // With one row selected, the question names that plan. With several, the list of names
            // built below is shown instead.
            if (lstPlanFiles.SelectedItems.Count == 1)
            {
                // The name comes from the displayed cell, not from the file.
                string name = lstPlanFiles.SelectedItems[0].SubItems[1].Text;
                if (MessageBox.Show(
                    string.Format(Localization.Getting.EO("Selected plan \"{0}\" will be deleted.", "Выбранный план \"{0}\" будет удален. Продолжить операцию?"), name),
                    Localization.Getting.EO("Question", "Вопрос"), 
                    MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question) == DialogResult.No) return;
            }
            else
            {
                StringBuilder sb = new StringBuilder();

                // At most ten names are listed. For example, with 12 plans selected the dialog
                // shows 10 names and then "...". With exactly 10 selected, no "..." is added.
                int count = 10;
                // The names follow the order of the selected rows.
                foreach (ListViewItem item in lstPlanFiles.SelectedItems)
                {
                    if (count == 0)
                    {
                        sb.AppendLine("...");
                        break;
                    }

                    string name = item.SubItems[1].Text;
                    sb.AppendLine(name);
                    count--;
                }

                // The list of names goes into the {0} slot of the localized question.
                if (MessageBox.Show(
                        string.Format(Localization.Getting.EO(
                            "Selected plans will be deleted:\r\n\r\n{0}\r\nConfirm operation?",
                            "Будут удалены следующие планы:\r\n\r\n{0}\r\nПродолжить операцию?"), sb),
                            Localization.Getting.EO("Question","Вопрос"), 
                            MessageBoxButtons.YesNo, 
                            MessageBoxIcon.Question) == DialogResult.No) return;
            }

            // A row with a null Tag, such as the open plan's row, fails File.Exists and keeps its
            // row.
            foreach (ListViewItem plan in lstPlanFiles.SelectedItems)
            {
                string filename = (string)plan.Tag;
                if (File.Exists(filename))
                {
                    while (true)
                    {
                        try
                        {
                            File.Delete(filename);
                            // The row is removed only after its file is gone, so a row for an
                            // ignored or aborted file stays in the list.
                            lstPlanFiles.Items.Remove(plan);
                            break;
                        }
                        catch
                        {
                            DialogResult res = MessageBox.Show(
                                string.Format(Localization.Getting.EO("File {0} to remove failed, try again?", "Файл {0} удалить не удалось, повторить попытку?"), filename),
                                Localization.Getting.EO("Warning", "Внимание"), 
                                MessageBoxButtons.AbortRetryIgnore, 
                                MessageBoxIcon.Warning);

                            // Retry tries the same file again, Abort stops all remaining
                            // deletions, and Ignore leaves this file and goes on to the next.
                            if (res == DialogResult.Retry) continue;
                            else if (res == DialogResult.Abort) return;
                            else break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Edits the properties of the selected plan and saves them, renaming the file when the
        /// name changes.
        /// </summary>
        public void EditSelectedPlans(MessageHandler onerror)
        {
            // The focused row is checked too, because UpdateItem rewrites that row, not a selected
            // one.
            if (lstPlanFiles.FocusedItem == null ||
                selected_plan_fullname == null)
                return;

            string name;
            DateTime date;

            // The out arguments write straight into the IsActive field, which UpdateEnabled uses
            // to block deleting an active plan.
            if (!GetPlanData(selected_plan_fullname, out name, out IsActive, out date))
                return;

            string new_fullname;
            // Opens the properties dialog with the current values. The new flag and date come back
            // through the same out arguments, and a null name means nothing is saved.
            string new_name = RetranslationPlan.SettingPlanDate(
                true, Path.GetDirectoryName(selected_plan_fullname),
                IsActive, name, date,
                out IsActive, out date, out new_fullname);

            if (new_name == null)
                return;

            // IsActive and date always go in as non-null values, so UpdatePlan's check for both
            // being null never rejects this call.
            if (!UpdatePlan(selected_plan_fullname, new_name, IsActive, date, _PlanInformation, onerror))
                return;

            // The row shows the new values only after the file was written, and its Tag moves to
            // the new path.
            UpdateItem(lstPlanFiles.FocusedItem, date, IsActive, new_name, new_fullname);
            // Later actions then use the renamed file instead of the old path.
            selected_plan_fullname = new_fullname;
            selected_plan_name = new_name;
            UpdateEnabled();
        }

        /// <summary>
        /// Copies the selected plan to a new file chosen in the dialog, then reloads the list.
        /// </summary>
        private void SaveAsSelectedPlans(MessageHandler onerror)
        {
            if (lstPlanFiles.FocusedItem == null ||
                selected_plan_fullname == null)
                return;

            string name;
            bool active;
            DateTime date;

            // The source has to be readable; its name seeds the dialog.
            if (!GetPlanData(selected_plan_fullname, out name, out active, out date))
                return;

            string new_fullname;

            // A copy gets the " (Copy)" suffix, starts inactive and has no date, before the user
            // edits it in the dialog.
            name = name + Localization.Getting.EO(" (Copy)", " (Копия)");
            active = false;
            date = DateTime.MinValue;

            // The returned name replaces the suggested one, and new_fullname is the target path.
            name = RetranslationPlan.SettingPlanDate(
                true, Path.GetDirectoryName(selected_plan_fullname),
                active, name, date,
                out active, out date, out new_fullname);

            if (name == null)
                return;

            // копируем файл и пишем даннае в выбранные места
            // если не получилось - ошибка и окончание работы
            bool is_error_copy = false;
            try
            {
                // File.Copy without overwrite throws if the target exists. That is treated as a
                // copy failure.
                File.Copy(selected_plan_fullname, new_fullname);
            }
            catch
            {
                is_error_copy = true;
            }

            // When the copy itself failed, UpdatePlan is skipped and the target is left alone.
            if (is_error_copy || !UpdatePlan(new_fullname, name, active, date, _PlanInformation, onerror))
            {
                // A failed update removes the partly written target so no half-made plan
                // shows up on reload.
                if (!is_error_copy && File.Exists(new_fullname)) File.Delete(new_fullname);
                MessageBox.Show(
                    Localization.Getting.EO("Can not make a copy of the plan!", "Невозможно сделать копию плана!"),
                    Localization.Getting.EO("Warning", "Внимание"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
                    

            // The list is reloaded and the selection cleared whether or not the copy succeeded.
            selected_plan_name = null;
            selected_plan_fullname = null;
            ReloadFromPath(datapath, opened_plan);
            UpdateEnabled();
        }

        /// <summary>
        /// Null when nothing selectable is selected, and after Refresh or Save as.
        /// </summary>
        public string SelectedName
        {
            get { return selected_plan_name; }
        }

        /// <summary>
        /// The full path stored in the selected row's Tag.
        /// </summary>
        public string SelectedFullname
        {
            get { return selected_plan_fullname; }
        }

        #endregion Действия с планами

        /// <summary>
        /// Passed to LoadPlan by Edit, Save as and Export. Setting the same instance again does
        /// nothing.
        /// </summary>
        public IPlanInformation PlanInformation
        {
            get { return _PlanInformation; }
            set
            {
                if (_PlanInformation == value)
                    return;

                _PlanInformation = value;
            }
        }

        #region Обработчики событий

        /// <summary>
        /// Raised for each row that gains or loses selection. When a row loses selection, the
        /// locals stay null, so the selection is cleared.
        /// </summary>
        private void lstPlanFiles_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // These locals shadow the fields. The fields are only assigned together once the file
            // has been read.
            string selected_plan_fullname = null;
            if (e.IsSelected)
                selected_plan_fullname = (string)e.Item.Tag;

            // The name comes from the displayed cell, and only when a path is known.
            string selected_plan_name = selected_plan_fullname == null ? null : e.Item.SubItems[1].Text;

            DateTime selected_plan_date = DateTime.MinValue;

            if (selected_plan_fullname != null)
            {
                // FileShare.ReadWrite lets the file be read while another handle has it open for
                // writing.
                using (FileStream fs = new FileStream(selected_plan_fullname, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (XmlReader reader = XmlReader.Create(fs))
                    {
                        // Moves the reader to the first plan element, whose attributes are read
                        // next.
                        reader.ReadToFollowing("plan");
                        // This also sets the field that disables Delete for an active plan. It is
                        // read from the file's "active" attribute, not from the row.
                        IsActive	  = Boolean.Parse(reader.GetAttribute("active"));
                        string dateattr = reader.GetAttribute("date");

                        if (dateattr != null)
                        {
                            // The date attribute is parsed with the invariant culture, so the
                            // result does not depend on the user's regional settings.
                            selected_plan_date = DateTime.Parse(dateattr, CultureInfo.InvariantCulture);
                        }
                        else
                            selected_plan_date = DateTime.MinValue;
                    }
                }
            }

            // The fields are written only after the file has been read, so they always change
            // together.
            this.selected_plan_name = selected_plan_name;
            this.selected_plan_fullname = selected_plan_fullname;
            // With several rows, this reflects the item in the last selection event only.
            this.isSelected = e.IsSelected;

            UpdateEnabled();
        }

        /// <summary>
        /// Creates a new empty plan file from values chosen in a dialog and adds its row.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            string name = null;
            bool active = false;
            DateTime date = DateTime.MinValue;
            string filename;

            // The dialog starts from no name, inactive and no date, and returns the chosen name,
            // flag, date and file path.
            name = RetranslationPlan.GetPlanFullname(datapath, active, name, date, out active, out date, out filename);

            // A null file name means there is nothing to create.
            if (filename == null)
                return;

            // The new file holds only the name, date and active flag.
            RetranslationPlan.SavePlan(new PlanData()
            {
                Name = name,
                Date = date,
                IsActive = active
            }, filename);

            // Sorting is on, so the new row is placed by its date text.
            ListViewItem item = AddItem(date, active, name, filename);

            // The row is only focused, not selected, so the selection fields and button states
            // stay as they were.
            lstPlanFiles.FocusedItem = item;
            item.EnsureVisible();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedPlans();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            EditSelectedPlans(Error);
        }

        private void cmnuSaveAs_Click(object sender, EventArgs e)
        {
            SaveAsSelectedPlans(Error);
        }

        /// <summary>
        /// Also handles the Open menu entry and a double-click on the list.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (lstPlanFiles.FocusedItem == null)
                return;

            // This closes the modal parent with OK. A double-click on the list is also routed
            // here.
            ParentForm.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The selection is cleared before the rebuild. If the open plan's row is selected again
        /// during reload, the handler sets it from that row.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            selected_plan_name = null;
            selected_plan_fullname = null;
            ReloadFromPath(datapath, opened_plan);
            UpdateEnabled();
        }

        private void ErrorExportToExcel(string message)
        {

        }

        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
            // Export works on the focused row, which may be the open plan's row.
            if (lstPlanFiles.FocusedItem == null)
                return;

            string filename;
            // The starting values for GetPlanFullname, which rewrites them through its out
            // arguments.
            bool active = false;
            DateTime date = DateTime.MinValue;
            string name_plan = lstPlanFiles.FocusedItem.SubItems[1].Text;            


            // The file is resolved from the displayed name, not from Tag, because Tag is null for
            // the open plan.
            RetranslationPlan.GetPlanFullname(datapath, active, name_plan, date, out active, out date, out filename);

            // No path means there is nothing to export.
            if (filename == null)
                return;

            
            // Load errors go to ErrorExportToExcel, and a null plan ends the export.
            PlanData plandata = RetranslationPlan.LoadPlan(filename, _PlanInformation, ErrorExportToExcel);

            if (plandata == null)
                return;

            // Gets this control and the displayed plan name.
            plandata.ExportToExcel(this, name_plan);
        }

        #endregion

        #region Дизайнер

        /// <summary>
        /// Disposing components also disposes the context menu and image list created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout: the read-only path box and the list fill the left panel, and the
        /// buttons stack in the fixed right panel. It also wires the clicks, the list's
        /// double-click to Open, and F5 to Refresh.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlansList));
            this.txtPath = new System.Windows.Forms.TextBox();
            this.lstPlanFiles = new System.Windows.Forms.ListView();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.cmnuPlan = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuPlanDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuPlanEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuPlanOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuPlanRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.imlStatuses = new System.Windows.Forms.ImageList(this.components);
            this.splitMainContainer = new System.Windows.Forms.SplitContainer();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.btnExportToExcel = new System.Windows.Forms.Button();
            this.cmnuPlan.SuspendLayout();
            this.splitMainContainer.Panel1.SuspendLayout();
            this.splitMainContainer.Panel2.SuspendLayout();
            this.splitMainContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPath
            // 
            this.txtPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtPath.Location = new System.Drawing.Point(0, 0);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(542, 20);
            this.txtPath.TabIndex = 0;
            this.txtPath.Text = "...";
            // 
            // lstPlanFiles
            // 
            this.lstPlanFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDate,
            this.colName});
            this.lstPlanFiles.ContextMenuStrip = this.cmnuPlan;
            this.lstPlanFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstPlanFiles.FullRowSelect = true;
            this.lstPlanFiles.GridLines = true;
            this.lstPlanFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstPlanFiles.HideSelection = false;
            this.lstPlanFiles.Location = new System.Drawing.Point(0, 20);
            this.lstPlanFiles.Name = "lstPlanFiles";
            this.lstPlanFiles.Size = new System.Drawing.Size(542, 285);
            this.lstPlanFiles.SmallImageList = this.imlStatuses;
            this.lstPlanFiles.TabIndex = 1;
            this.lstPlanFiles.UseCompatibleStateImageBehavior = false;
            this.lstPlanFiles.View = System.Windows.Forms.View.Details;
            this.lstPlanFiles.DoubleClick += new System.EventHandler(this.btnOpen_Click);
            this.lstPlanFiles.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstPlanFiles_ItemSelectionChanged);
            // 
            // colDate
            // 
            this.colDate.Text = "Date";
            this.colDate.Width = 100;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 400;
            // 
            // cmnuPlan
            // 
            this.cmnuPlan.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuPlanDelete,
            this.cmnuPlanEdit,
            this.cmnuPlanOpen,
            this.cmnuSaveAs,
            this.toolStripMenuItem1,
            this.cmnuPlanRefresh});
            this.cmnuPlan.Name = "cmnuPlan";
            this.cmnuPlan.Size = new System.Drawing.Size(132, 120);
            // 
            // cmnuPlanDelete
            // 
            this.cmnuPlanDelete.Image = ((System.Drawing.Image)(resources.GetObject("cmnuPlanDelete.Image")));
            this.cmnuPlanDelete.Name = "cmnuPlanDelete";
            this.cmnuPlanDelete.Size = new System.Drawing.Size(131, 22);
            this.cmnuPlanDelete.Text = "Delete";
            this.cmnuPlanDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // cmnuPlanEdit
            // 
            this.cmnuPlanEdit.Name = "cmnuPlanEdit";
            this.cmnuPlanEdit.Size = new System.Drawing.Size(131, 22);
            this.cmnuPlanEdit.Text = "Edit";
            this.cmnuPlanEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // cmnuPlanOpen
            // 
            this.cmnuPlanOpen.Name = "cmnuPlanOpen";
            this.cmnuPlanOpen.Size = new System.Drawing.Size(131, 22);
            this.cmnuPlanOpen.Text = "Open";
            this.cmnuPlanOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // cmnuSaveAs
            // 
            this.cmnuSaveAs.Name = "cmnuSaveAs";
            this.cmnuSaveAs.Size = new System.Drawing.Size(131, 22);
            this.cmnuSaveAs.Text = "Save as ..";
            this.cmnuSaveAs.Click += new System.EventHandler(this.cmnuSaveAs_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(128, 6);
            // 
            // cmnuPlanRefresh
            // 
            this.cmnuPlanRefresh.Name = "cmnuPlanRefresh";
            this.cmnuPlanRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.cmnuPlanRefresh.Size = new System.Drawing.Size(131, 22);
            this.cmnuPlanRefresh.Text = "Refresh";
            this.cmnuPlanRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // imlStatuses
            // 
            this.imlStatuses.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlStatuses.ImageStream")));
            this.imlStatuses.TransparentColor = System.Drawing.Color.Transparent;
            this.imlStatuses.Images.SetKeyName(0, "close-16x16.gif");
            this.imlStatuses.Images.SetKeyName(1, "set-16x16.gif");
            // 
            // splitMainContainer
            // 
            this.splitMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMainContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitMainContainer.IsSplitterFixed = true;
            this.splitMainContainer.Location = new System.Drawing.Point(0, 0);
            this.splitMainContainer.Name = "splitMainContainer";
            // 
            // splitMainContainer.Panel1
            // 
            this.splitMainContainer.Panel1.Controls.Add(this.lstPlanFiles);
            this.splitMainContainer.Panel1.Controls.Add(this.txtPath);
            // 
            // splitMainContainer.Panel2
            // 
            this.splitMainContainer.Panel2.Controls.Add(this.btnExportToExcel);
            this.splitMainContainer.Panel2.Controls.Add(this.btnRefresh);
            this.splitMainContainer.Panel2.Controls.Add(this.btnClose);
            this.splitMainContainer.Panel2.Controls.Add(this.btnOpen);
            this.splitMainContainer.Panel2.Controls.Add(this.btnEdit);
            this.splitMainContainer.Panel2.Controls.Add(this.btnDelete);
            this.splitMainContainer.Panel2.Controls.Add(this.btnCreate);
            this.splitMainContainer.Size = new System.Drawing.Size(677, 305);
            this.splitMainContainer.SplitterDistance = 542;
            this.splitMainContainer.TabIndex = 2;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnRefresh.Location = new System.Drawing.Point(0, 257);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(131, 24);
            this.btnRefresh.TabIndex = 6;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnClose.Location = new System.Drawing.Point(0, 281);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(131, 24);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnOpen
            // 
            this.btnOpen.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOpen.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnOpen.Enabled = false;
            this.btnOpen.Location = new System.Drawing.Point(0, 72);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(131, 24);
            this.btnOpen.TabIndex = 2;
            this.btnOpen.Text = "Open";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnEdit.Enabled = false;
            this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEdit.Location = new System.Drawing.Point(0, 48);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(131, 24);
            this.btnEdit.TabIndex = 7;
            this.btnEdit.Text = "Properties";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDelete.Enabled = false;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(0, 24);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(131, 24);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnCreate.Enabled = false;
            this.btnCreate.Image = ((System.Drawing.Image)(resources.GetObject("btnCreate.Image")));
            this.btnCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCreate.Location = new System.Drawing.Point(0, 0);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(131, 24);
            this.btnCreate.TabIndex = 0;
            this.btnCreate.Text = "Create";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnExportToExcel
            // 
            this.btnExportToExcel.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnExportToExcel.Enabled = false;
            this.btnExportToExcel.Location = new System.Drawing.Point(0, 96);
            this.btnExportToExcel.Name = "btnExportToExcel";
            this.btnExportToExcel.Size = new System.Drawing.Size(131, 23);
            this.btnExportToExcel.TabIndex = 8;
            this.btnExportToExcel.Text = "Export to excel";
            this.btnExportToExcel.UseVisualStyleBackColor = true;
            this.btnExportToExcel.Click += new System.EventHandler(this.btnExportToExcel_Click);
            // 
            // PlansList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitMainContainer);
            this.Name = "PlansList";
            this.Size = new System.Drawing.Size(677, 305);
            this.cmnuPlan.ResumeLayout(false);
            this.splitMainContainer.Panel1.ResumeLayout(false);
            this.splitMainContainer.Panel1.PerformLayout();
            this.splitMainContainer.Panel2.ResumeLayout(false);
            this.splitMainContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
