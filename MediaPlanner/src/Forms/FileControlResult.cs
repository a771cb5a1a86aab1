/*
 * Shows the results of a file check, given as spot id to plan id to error data, in a read-only
 * grid. The data is first flattened into a DataTable with one row per pair. From the context menu,
 * or with Ctrl or Shift held while clicking a cell, the user opens the current row's media plan or
 * spot. After that dialog is confirmed, each external inner spot is checked again, and its rows
 * are removed or given a new reason. Column check boxes and widths are restored on Load and
 * written on FormClosed through the component's settings node.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.Forms;
using FilesControl;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// Форма, отображающая результаты работы модуля файл-контроля.
	/// </summary>
	public class FileControlResult : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rows keep spot_ID, mp_ID and DB_ID as columns 0, 1 and 2. The menu handlers,
		/// excludeFromList and updateReason read these by position, so putting a column ahead of
		/// them breaks those reads.
		/// </summary>
		private System.Data.DataTable dt;
		/// <summary>
		/// Set on KeyDown, cleared on KeyUp and used up by the next cell click. KeyPreview lets the
		/// form see the keys while the grid has focus.
		/// </summary>
		private bool isCtrlKey = false;
		/// <summary>
		/// Shift counterpart of isCtrlKey. A cell click with this set opens the spot's properties,
		/// while Ctrl opens the plan.
		/// </summary>
		private bool isShiftKey = false;
		/// <summary>
		/// Supplies SettingsNode for the layout and DataAccessor for loading plans and spots, and
		/// is passed to both dialogs. It is used without a null check, so the constructor needs a
		/// real component.
		/// </summary>
		private MediaPlannerControl _component;
		/// <summary>
		/// Prefix of every layout key. Changing it leaves earlier saved values unread, so every
		/// control falls back to its designer setting.
		/// </summary>
		private string SettingsPath = "FileControlResult";

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="result">Результаты работы модуля файл-контроля.</param>
		/// <param name="component">Компонент датаменеджера.</param>
		public FileControlResult(Dictionary<int, Dictionary<int, FilesControl.FileControlErrData>> result, MediaPlannerControl component)
		{
			// Must come before UploadTable, which sets DataPropertyName on the columns created
			// here and binds the grid.
			InitializeComponent();
			_component = component;
			// The grid is bound in the constructor, so the rows already exist when Load restores
			// the layout.
			UploadTable(result);
		}

		private void FileControlResult_Load(object sender, EventArgs e)
		{
			// Runs on Load rather than in the constructor, after InitializeComponent has applied
			// the designer and resource values that LoadLayout overrides.
			LoadLayout();
		}

		private void FileControlResult_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Also runs when the form closes through btnCancel or Escape, because the form's
			// CancelButton is btnCancel.
			SaveLayout();
		}

		/// <summary>
		/// Restores check boxes and column widths saved under "FileControlResult\&lt;control
		/// name&gt;". A missing value keeps the designer setting, and a value that does not parse
		/// throws. Renaming a control loses its saved value.
		/// </summary>
		private void LoadLayout()
		{
			// Without a settings node nothing is restored and the designer values stay.
			ExternalSettings node = _component.SettingsNode;
			if(node == null)
				return;
			object val = null;
			// Assigning Checked raises CheckedChanged only when the value changes. That handler is
			// what shows or hides the matching column.
			val = node.GetValue(String.Format("{0}\\{1}", SettingsPath, chkID_Number.Name));
			if(val != null)
				chkID_Number.Checked = Boolean.Parse(val.ToString());
			val = node.GetValue(String.Format("{0}\\{1}", SettingsPath, chkPH_Duration.Name));
			if(val != null)
				chkPH_Duration.Checked = Boolean.Parse(val.ToString());
			val = node.GetValue(String.Format("{0}\\{1}", SettingsPath, chkRuntime.Name));
			if(val != null)
				chkRuntime.Checked = Boolean.Parse(val.ToString());
			val = node.GetValue(String.Format("{0}\\{1}", SettingsPath, chkMP_Status.Name));
			if(val != null)
				chkMP_Status.Checked = Boolean.Parse(val.ToString());

			// Widths are restored whether or not the column is currently visible.
			val = node.GetValue(String.Format("{0}\\{1}", SettingsPath, colDB_ID.Name));
			if(val != null)
				colDB_ID.Width = Int32.Parse(val.ToString());
			val = node.GetValue(String.Format("{0}\\{1}", SettingsPath, colID_Number.Name));
			if(val != null)
				colID_Number.Width = Int32.Parse(val.ToString());
			val = node.GetValue(String.Format("{0}\\{1}", SettingsPath, colPH_Name.Name));
			if(val != null)
				colPH_Name.Width = Int32.Parse(val.ToString());
			val = node.GetValue(String.Format("{0}\\{1}", SettingsPath, colPH_Duration.Name));
			if(val != null)
				colPH_Duration.Width = Int32.Parse(val.ToString());
			val = node.GetValue(String.Format("{0}\\{1}", SettingsPath, colRuntime.Name));
			if(val != null)
				colRuntime.Width = Int32.Parse(val.ToString());
			val = node.GetValue(String.Format("{0}\\{1}", SettingsPath, colMP_Name.Name));
			if(val != null)
				colMP_Name.Width = Int32.Parse(val.ToString());
			val = node.GetValue(String.Format("{0}\\{1}", SettingsPath, colMP_Status.Name));
			if(val != null)
				colMP_Status.Width = Int32.Parse(val.ToString());
			val = node.GetValue(String.Format("{0}\\{1}", SettingsPath, colShedules.Name));
			if(val != null)
				colShedules.Width = Int32.Parse(val.ToString());
			val = node.GetValue(String.Format("{0}\\{1}", SettingsPath, colCovenantees.Name));
			if(val != null)
				colCovenantees.Width = Int32.Parse(val.ToString());
			val = node.GetValue(String.Format("{0}\\{1}", SettingsPath, colDescription.Name));
			if(val != null)
				colDescription.Width = Int32.Parse(val.ToString());
			val = node.GetValue(String.Format("{0}\\{1}", SettingsPath, colReason.Name));
			if(val != null)
				colReason.Width = Int32.Parse(val.ToString());
		}

		/// <summary>
		/// Check states are stored as "True"/"False" text and widths as numbers. LoadLayout reads
		/// both back through ToString and Parse.
		/// </summary>
		private void SaveLayout()
		{
			// Without a settings node nothing is saved.
			ExternalSettings node = _component.SettingsNode;
			if(node == null)
				return;
			node.SetValue(String.Format("{0}\\{1}", SettingsPath, chkID_Number.Name), chkID_Number.Checked.ToString());
			node.SetValue(String.Format("{0}\\{1}", SettingsPath, chkPH_Duration.Name), chkPH_Duration.Checked.ToString());
			node.SetValue(String.Format("{0}\\{1}", SettingsPath, chkRuntime.Name), chkRuntime.Checked.ToString());
			node.SetValue(String.Format("{0}\\{1}", SettingsPath, chkMP_Status.Name), chkMP_Status.Checked.ToString());
			// Widths are passed as int rather than text. LoadLayout reads them back through
			// ToString, so either form parses.
			node.SetValue(String.Format("{0}\\{1}", SettingsPath, colDB_ID.Name), colDB_ID.Width);
			node.SetValue(String.Format("{0}\\{1}", SettingsPath, colID_Number.Name), colID_Number.Width);
			node.SetValue(String.Format("{0}\\{1}", SettingsPath, colPH_Name.Name), colPH_Name.Width);
			node.SetValue(String.Format("{0}\\{1}", SettingsPath, colPH_Duration.Name), colPH_Duration.Width);
			node.SetValue(String.Format("{0}\\{1}", SettingsPath, colRuntime.Name), colRuntime.Width);
			node.SetValue(String.Format("{0}\\{1}", SettingsPath, colMP_Name.Name), colMP_Name.Width);
			node.SetValue(String.Format("{0}\\{1}", SettingsPath, colMP_Status.Name), colMP_Status.Width);
			node.SetValue(String.Format("{0}\\{1}", SettingsPath, colShedules.Name), colShedules.Width);
			node.SetValue(String.Format("{0}\\{1}", SettingsPath, colCovenantees.Name), colCovenantees.Width);
			node.SetValue(String.Format("{0}\\{1}", SettingsPath, colDescription.Name), colDescription.Width);
			node.SetValue(String.Format("{0}\\{1}", SettingsPath, colReason.Name), colReason.Width);
		}

		/// <summary>
		/// Метод создает и заполняет таблицу.
		/// </summary>
		/// <param name="result">Ошибки работы файл-контроля.</param>
		public void UploadTable(Dictionary<int, Dictionary<int, FileControlErrData>> result)
		{
			// Off so that spot_ID and mp_ID, which have no grid column, stay in the row for the
			// menu handlers instead of showing up as generated columns.
			gridView.AutoGenerateColumns = false;

			//create table
			dt = new DataTable("FCResult");
			// ph_duration and ph_runtime are int columns, so UploadTable must supply numbers or
			// DBNull there. The rest after DB_ID are text.
			dt.Columns.AddRange(new DataColumn[] {
					new DataColumn("spot_ID", typeof(int)),
					new DataColumn("mp_ID", typeof(int)),
					new DataColumn("DB_ID", typeof(int)),
					new DataColumn("ID_Number", typeof(string)),
					new DataColumn("ph_name", typeof(string)),
					new DataColumn("ph_duration", typeof(int)),
					new DataColumn("ph_runtime", typeof(int)),
					new DataColumn("mp_name", typeof(string)),
					new DataColumn("mp_status", typeof(string)),
					new DataColumn("covenantees_name", typeof(string)),
					new DataColumn("mp_description", typeof(string)),
					new DataColumn("shedules", typeof(string)),
					new DataColumn("reason", typeof(string))});

			// There is one row per spot and media plan pair. The outer key is the spot id and the
			// inner key is the plan id. An empty result gives an empty grid.
			foreach(int spot_id in result.Keys) //по фонограммам
			{
				Dictionary<int, FileControlErrData> mps = result[spot_id];
				foreach(int mp_id in mps.Keys) //по рв
				{
					// Each pair of keys yields exactly one row. Because the outer key is the spot,
					// one spot can appear in several rows that share its DB_ID.
					FileControlErrData spot = mps[mp_id];
					// The status is turned into its display name here, so the mp_status column
					// holds text, not the enum value.
					DataRow r = dt.Rows.Add(new object[] {spot_id, mp_id, spot.PH_DB_ID, spot.PH_ID_Number, spot.PH_Name, spot.PH_Duration, spot.PH_Runtime, spot.MP_Name, GetStatusName((MediaPlanStatus)spot.MP_Status), spot.CovenanteesName, spot.MP_Description, spot.PH_ShedulesList, spot.ReasonText});
				}
			}
			// Each name must match a DataTable column name above, or that grid column stays empty.
			colDB_ID.DataPropertyName = "DB_ID";
			colID_Number.DataPropertyName = "ID_Number";
			colPH_Name.DataPropertyName = "ph_name";
			colPH_Duration.DataPropertyName = "ph_duration";
			colRuntime.DataPropertyName = "ph_runtime";
			colMP_Name.DataPropertyName = "mp_name";
			colMP_Status.DataPropertyName = "mp_status";
			colCovenantees.DataPropertyName = "covenantees_name";
			colDescription.DataPropertyName = "mp_description";
			colShedules.DataPropertyName = "shedules";
			colReason.DataPropertyName = "reason";
			// Bound last, once every column has its DataPropertyName. Later changes to dt reach
			// the grid through this binding.
			gridView.DataSource = dt;
		}

		/// <summary>
		/// Any int casts to the enum, including a value with no named member, and the text comes
		/// from MediaPlannerUtils.
		/// </summary>
		private string GetStatusName(MediaPlanStatus MP_Status)
		{
			return MediaPlannerUtils.MediaPlanStatusToString(MP_Status);
		}

		/// <summary>
		/// Drops every row whose DB_ID (column 2) equals ph_id, one for each plan the spot was
		/// listed under. The i-- makes the loop look again at the row that moved into the removed
		/// one's place.
		/// </summary>
		private void excludeFromList(int ph_id)
		{
			// With DB_ID values 5, 5, 7 and ph_id 5, the loop removes row 0, steps back to index
			// 0, removes the second 5, and then keeps 7.
			for(int i = 0; i < dt.Rows.Count; i++)
			{
				DataRow r = dt.Rows[i];
				if((int)r[2] == ph_id)
				{
					dt.Rows.Remove(r); i--;
				}
			}
			// Removal already reaches the grid through the binding. Refresh only repaints it.
			gridView.Refresh();
		}

		/// <summary>
		/// Replaces the reason in the first row whose DB_ID (column 2) equals ph_id.
		/// </summary>
		private void updateReason(int ph_id, string reason_text)
		{
			// Only the first match is changed, so other rows with the same DB_ID under other plans
			// keep their earlier reason.
			for(int i = 0; i < dt.Rows.Count; i++)
			{
				DataRow r = dt.Rows[i];
				if((int)r[2] == ph_id)
				{
					r["reason"] = reason_text;
					break;
				}
			}
			gridView.Refresh();
		}

		/// <summary>
		/// Each of these four handlers mirrors one check box onto one column. They also run when
		/// LoadLayout changes Checked.
		/// </summary>
		private void chkID_Number_CheckedChanged(object sender, EventArgs e)
		{
			colID_Number.Visible = chkID_Number.Checked;
		}

		private void chkPH_Duration_CheckedChanged(object sender, EventArgs e)
		{
			colPH_Duration.Visible = chkPH_Duration.Checked;
		}

		private void chkMP_Status_CheckedChanged(object sender, EventArgs e)
		{
			colMP_Status.Visible = chkMP_Status.Checked;
		}

		private void chkRuntime_CheckedChanged(object sender, EventArgs e)
		{
			colRuntime.Visible = chkRuntime.Checked;
		}

		/// <summary>
		/// Both handlers read gridView.CurrentRow rather than the clicked cell from e.
		/// </summary>
		private void gridView_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Each flag is cleared before its dialog opens, because the key release may reach the
			// modal dialog and never this form. With Ctrl and Shift both held, the plan opens
			// first, then the spot.
			if(isCtrlKey)
			{
				isCtrlKey = false;
				OpenMediaPlanMenuItem_Click(sender, e);
			}
			if(isShiftKey)
			{
				isShiftKey = false;
				OpenPhonogramOptionMenuItem_Click(sender, e);
			}
		}

		private void FileControlResult_KeyDown(object sender, KeyEventArgs e)
		{
			// Both flags take the modifier state of every key press, so pressing a key without
			// Shift clears the Shift flag.
			isCtrlKey = e.Control;
			isShiftKey = e.Shift;
		}

		private void FileControlResult_KeyUp(object sender, KeyEventArgs e)
		{
			// Any key release clears both flags, even when the other modifier is still held.
			isCtrlKey = false;
			isShiftKey = false;
		}

		private void OpenMediaPlanMenuItem_Click(object sender, System.EventArgs e)
		{
			// CurrentRow is null when the grid has no rows, for example after every row has been
			// removed.
			if(gridView.CurrentRow == null)
				return;
			// Position 1 is mp_ID. Any dialog result other than OK leaves the list as it is.
			int mp_id = (int)((System.Data.DataRowView)gridView.CurrentRow.DataBoundItem).Row.ItemArray[1];
			MediaPlan mp = _component.DataAccessor.GetMediaPlan(mp_id, true);
			// A plan that cannot be loaded ends the handler silently.
			if(mp != null)
			{
				MediaPlanForm mpForm = new MediaPlanForm(_component, mp, false);
				if(DialogResult.OK != mpForm.ShowDialog(this))
					return;
				//забираем себе результаты проверки из форма контрола.
				foreach(Phonogram ph in mp.Phonograms)
				{
					// Only ExternalPhonogram items are checked again, and every spot of the plan
					// is visited, not only those listed. A spot with no row here makes
					// excludeFromList and updateReason find no match and change nothing.
					foreach(ExternalPhonogram spot in System.Linq.Enumerable.OfType<ExternalPhonogram>(ph.InnerPhonograms.Items))
					{
						string reason = null;
						// Rows are matched by spot.Id against DB_ID, not spot_ID. A spot that now
						// passes drops out of the list, and one that still fails gets its new
						// reason.
						if(FilesControl.FilesControl.PhIsCorrect(spot, out reason))
							excludeFromList(spot.Id);
						else
							updateReason(spot.Id, reason);
					}
				}
			}
		}

		private void OpenPhonogramOptionMenuItem_Click(object sender, EventArgs e)
		{
			// Same guard as the plan handler: an empty grid means nothing to open.
			if(gridView.CurrentRow == null)
				return;
			// Position 0 is spot_ID. A null from CallTrailerProperties leaves the list unchanged.
			// Otherwise every inner spot is re-checked, the same as after opening a plan.
			int spot_id = (int)((System.Data.DataRowView)gridView.CurrentRow.DataBoundItem).Row.ItemArray[0];
			// A spot that cannot be loaded ends the handler silently.
			Phonogram ph = _component.DataAccessor.GetSimpleSpot(spot_id);
			if(ph != null)
			{
				// The returned phonogram replaces ph, and only that returned object's inner spots
				// are checked again.
				ph = PhonogramInput.CallTrailerProperties(_component, ph, this);
				if(ph != null)
				{
					foreach(ExternalPhonogram spot in System.Linq.Enumerable.OfType<ExternalPhonogram>(ph.InnerPhonograms.Items))
					{
						string reason = null;
						// The same check-then-remove-or-update step as after opening a plan, so
						// the two handlers keep the list consistent.
						if(FilesControl.FilesControl.PhIsCorrect(spot, out reason))
							excludeFromList(spot.Id);
						else
							updateReason(spot.Id, reason);
					}
				}
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released when disposing is true. components owns the
			// context menu strip created with it.
			if(disposing)
			{
				if(components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the grid is read-only with single full-row selection and the context
		/// menu attached. KeyPreview lets the form's key handlers see keys meant for the grid.
		/// Texts and positions come from resources through ApplyResources.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileControlResult));
			this.gridView = new System.Windows.Forms.DataGridView();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.OpenMediaPlanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.OpenPhonogramOptionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.chkID_Number = new System.Windows.Forms.CheckBox();
			this.chkPH_Duration = new System.Windows.Forms.CheckBox();
			this.chkMP_Status = new System.Windows.Forms.CheckBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.chkRuntime = new System.Windows.Forms.CheckBox();
			this.colDB_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colID_Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPH_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPH_Duration = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRuntime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMP_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMP_Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colShedules = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCovenantees = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridView
			// 
			this.gridView.AccessibleDescription = null;
			this.gridView.AccessibleName = null;
			this.gridView.AllowUserToAddRows = false;
			this.gridView.AllowUserToDeleteRows = false;
			this.gridView.AllowUserToResizeRows = false;
			resources.ApplyResources(this.gridView, "gridView");
			this.gridView.BackgroundImage = null;
			this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
					this.colDB_ID,
					this.colID_Number,
					this.colPH_Name,
					this.colPH_Duration,
					this.colRuntime,
					this.colMP_Name,
					this.colMP_Status,
					this.colShedules,
					this.colCovenantees,
					this.colDescription,
					this.colReason});
			this.gridView.ContextMenuStrip = this.contextMenuStrip;
			this.gridView.Font = null;
			this.gridView.MultiSelect = false;
			this.gridView.Name = "gridView";
			this.gridView.ReadOnly = true;
			this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellClick);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.AccessibleDescription = null;
			this.contextMenuStrip.AccessibleName = null;
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			this.contextMenuStrip.BackgroundImage = null;
			this.contextMenuStrip.Font = null;
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
					this.OpenMediaPlanMenuItem,
					this.OpenPhonogramOptionMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			// 
			// OpenMediaPlanMenuItem
			// 
			this.OpenMediaPlanMenuItem.AccessibleDescription = null;
			this.OpenMediaPlanMenuItem.AccessibleName = null;
			resources.ApplyResources(this.OpenMediaPlanMenuItem, "OpenMediaPlanMenuItem");
			this.OpenMediaPlanMenuItem.BackgroundImage = null;
			this.OpenMediaPlanMenuItem.Name = "OpenMediaPlanMenuItem";
			this.OpenMediaPlanMenuItem.ShortcutKeyDisplayString = null;
			this.OpenMediaPlanMenuItem.Click += new System.EventHandler(this.OpenMediaPlanMenuItem_Click);
			// 
			// OpenPhonogramOptionMenuItem
			// 
			this.OpenPhonogramOptionMenuItem.AccessibleDescription = null;
			this.OpenPhonogramOptionMenuItem.AccessibleName = null;
			resources.ApplyResources(this.OpenPhonogramOptionMenuItem, "OpenPhonogramOptionMenuItem");
			this.OpenPhonogramOptionMenuItem.BackgroundImage = null;
			this.OpenPhonogramOptionMenuItem.Name = "OpenPhonogramOptionMenuItem";
			this.OpenPhonogramOptionMenuItem.ShortcutKeyDisplayString = null;
			this.OpenPhonogramOptionMenuItem.Click += new System.EventHandler(this.OpenPhonogramOptionMenuItem_Click);
			// 
			// chkID_Number
			// 
			this.chkID_Number.AccessibleDescription = null;
			this.chkID_Number.AccessibleName = null;
			resources.ApplyResources(this.chkID_Number, "chkID_Number");
			this.chkID_Number.BackgroundImage = null;
			this.chkID_Number.Font = null;
			this.chkID_Number.Name = "chkID_Number";
			this.chkID_Number.UseVisualStyleBackColor = true;
			this.chkID_Number.CheckedChanged += new System.EventHandler(this.chkID_Number_CheckedChanged);
			// 
			// chkPH_Duration
			// 
			this.chkPH_Duration.AccessibleDescription = null;
			this.chkPH_Duration.AccessibleName = null;
			resources.ApplyResources(this.chkPH_Duration, "chkPH_Duration");
			this.chkPH_Duration.BackgroundImage = null;
			this.chkPH_Duration.Font = null;
			this.chkPH_Duration.Name = "chkPH_Duration";
			this.chkPH_Duration.UseVisualStyleBackColor = true;
			this.chkPH_Duration.CheckedChanged += new System.EventHandler(this.chkPH_Duration_CheckedChanged);
			// 
			// chkMP_Status
			// 
			this.chkMP_Status.AccessibleDescription = null;
			this.chkMP_Status.AccessibleName = null;
			resources.ApplyResources(this.chkMP_Status, "chkMP_Status");
			this.chkMP_Status.BackgroundImage = null;
			this.chkMP_Status.Font = null;
			this.chkMP_Status.Name = "chkMP_Status";
			this.chkMP_Status.UseVisualStyleBackColor = true;
			this.chkMP_Status.CheckedChanged += new System.EventHandler(this.chkMP_Status_CheckedChanged);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = null;
			this.btnCancel.AccessibleName = null;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackgroundImage = null;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = null;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// chkRuntime
			// 
			this.chkRuntime.AccessibleDescription = null;
			this.chkRuntime.AccessibleName = null;
			resources.ApplyResources(this.chkRuntime, "chkRuntime");
			this.chkRuntime.BackgroundImage = null;
			this.chkRuntime.Font = null;
			this.chkRuntime.Name = "chkRuntime";
			this.chkRuntime.UseVisualStyleBackColor = true;
			this.chkRuntime.CheckedChanged += new System.EventHandler(this.chkRuntime_CheckedChanged);
			// 
			// colDB_ID
			// 
			resources.ApplyResources(this.colDB_ID, "colDB_ID");
			this.colDB_ID.Name = "colDB_ID";
			this.colDB_ID.ReadOnly = true;
			// 
			// colID_Number
			// 
			resources.ApplyResources(this.colID_Number, "colID_Number");
			this.colID_Number.Name = "colID_Number";
			this.colID_Number.ReadOnly = true;
			// 
			// colPH_Name
			// 
			resources.ApplyResources(this.colPH_Name, "colPH_Name");
			this.colPH_Name.Name = "colPH_Name";
			this.colPH_Name.ReadOnly = true;
			// 
			// colPH_Duration
			// 
			resources.ApplyResources(this.colPH_Duration, "colPH_Duration");
			this.colPH_Duration.Name = "colPH_Duration";
			this.colPH_Duration.ReadOnly = true;
			// 
			// colRuntime
			// 
			resources.ApplyResources(this.colRuntime, "colRuntime");
			this.colRuntime.Name = "colRuntime";
			this.colRuntime.ReadOnly = true;
			// 
			// colMP_Name
			// 
			resources.ApplyResources(this.colMP_Name, "colMP_Name");
			this.colMP_Name.Name = "colMP_Name";
			this.colMP_Name.ReadOnly = true;
			// 
			// colMP_Status
			// 
			resources.ApplyResources(this.colMP_Status, "colMP_Status");
			this.colMP_Status.Name = "colMP_Status";
			this.colMP_Status.ReadOnly = true;
			// 
			// colShedules
			// 
			resources.ApplyResources(this.colShedules, "colShedules");
			this.colShedules.Name = "colShedules";
			this.colShedules.ReadOnly = true;
			// 
			// colCovenantees
			// 
			resources.ApplyResources(this.colCovenantees, "colCovenantees");
			this.colCovenantees.Name = "colCovenantees";
			this.colCovenantees.ReadOnly = true;
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.Name = "colDescription";
			this.colDescription.ReadOnly = true;
			// 
			// colReason
			// 
			resources.ApplyResources(this.colReason, "colReason");
			this.colReason.Name = "colReason";
			this.colReason.ReadOnly = true;
			// 
			// FileControlResult
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.chkID_Number);
			this.Controls.Add(this.chkRuntime);
			this.Controls.Add(this.gridView);
			this.Controls.Add(this.chkPH_Duration);
			this.Controls.Add(this.chkMP_Status);
			this.Font = null;
			this.Icon = null;
			this.KeyPreview = true;
			this.Name = "FileControlResult";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.FileControlResult_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FileControlResult_FormClosed);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FileControlResult_KeyUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FileControlResult_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// The container that owns contextMenuStrip, so Dispose releases it with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridView gridView;
		private System.Windows.Forms.CheckBox chkID_Number;
		private System.Windows.Forms.CheckBox chkPH_Duration;
		private System.Windows.Forms.CheckBox chkMP_Status;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem OpenMediaPlanMenuItem;
		private System.Windows.Forms.ToolStripMenuItem OpenPhonogramOptionMenuItem;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkRuntime;
		/// <summary>
		/// The grid shows the columns in the order of the designer's AddRange. Their Name values
		/// also serve as the layout keys under SettingsPath.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn colDB_ID;
		private System.Windows.Forms.DataGridViewTextBoxColumn colID_Number;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPH_Name;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPH_Duration;
		private System.Windows.Forms.DataGridViewTextBoxColumn colRuntime;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMP_Name;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMP_Status;
		private System.Windows.Forms.DataGridViewTextBoxColumn colShedules;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCovenantees;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
		private System.Windows.Forms.DataGridViewTextBoxColumn colReason;
	}
}
