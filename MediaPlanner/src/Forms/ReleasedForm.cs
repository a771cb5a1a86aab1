/*
 * Lets the user pick a network, schedule and date range, then compares the spots planned in that
 * range's media grid with the plays logged in PH_PLAY_HISTORY, and shows one summary row per spot.
 * The selection button stores its inputs in a Progress dialog. That dialog's step callback builds
 * an AdvertisingGridView, collects planned positions from its blocks, loads plays in a window
 * widened by TimeOffset seconds on each side, matches each planned position to a play by position
 * id or by time, and binds the sorted result to the grid. CurrentGridView is shared state set by
 * that run and read again by the right-click menu. The details dialog edits copies of a spot's
 * entries and recomputes its counts, and Apply writes each entry's released flag and date to
 * mp_position_replacement or mp_positions.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using MediaPlanner.Forms;
using MediaPlanner.Utilities;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// Summary description for ReleasedForm.
	/// </summary>
	public class ReleasedForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Seconds of tolerance, used both to widen the history query on each side and as the
		/// inclusive match window: a position planned at 10:00:00 accepts a play from 09:57:00 to
		/// 10:03:00.
		/// </summary>
		private int TimeOffset			= 180;		// skew between position release and history play column

		/// <summary>
		/// Built afresh on each selection run; GetReleaseSpotsPlan and the right-click handler walk
		/// its blocks, so both need a completed run first.
		/// </summary>
		private AdvertisingGridView CurrentGridView;
		private MediaPlannerControl component;
		/// <summary>
		/// Held so the selection callbacks can update the dialog's maximum, step and text through
		/// the Progress.SafeUpdate helpers.
		/// </summary>
		private Progress progressDlg;

		#region Windows Designed Form
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button selectReleasedBtn;
		private System.Windows.Forms.Label endLabel;
		private System.Windows.Forms.Label beginLabel;
		private System.Windows.Forms.DateTimePicker endDateTimePicker;
		private System.Windows.Forms.DateTimePicker beginDateTimePicker;
		private System.Windows.Forms.GroupBox rangeBox;
		private System.Windows.Forms.Label releasedHistoryLabel;
		/// <summary>
		/// Bound to a List&lt;SpotReleased&gt;; its columns bind by DataPropertyName to that type's
		/// properties, and Cells[0] holds the spot Id read by OnCellMouseClick.
		/// </summary>
		private System.Windows.Forms.DataGridView releasedGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox NetworksList;
		private System.Windows.Forms.Button Apply;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem moreInfoMenuItem;
		private System.Windows.Forms.DataGridViewTextBoxColumn SpotId;
		private System.Windows.Forms.DataGridViewTextBoxColumn SpotName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ScheduledCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn Released;
		private System.Windows.Forms.DataGridViewTextBoxColumn ActualRelease;
		private System.Windows.Forms.DataGridViewTextBoxColumn UnScheduled;
		private System.Windows.Forms.DataGridViewTextBoxColumn Count;
		private System.Windows.Forms.DataGridViewCheckBoxColumn IsRelease;
		private System.Windows.Forms.ToolStripMenuItem mediaplanMenuItem;
		private System.Windows.Forms.ComboBox SchedulesList;
		private System.Windows.Forms.Label label1;
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReleasedForm));
            this.selectReleasedBtn = new System.Windows.Forms.Button();
            this.endLabel = new System.Windows.Forms.Label();
            this.beginLabel = new System.Windows.Forms.Label();
            this.endDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.beginDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.rangeBox = new System.Windows.Forms.GroupBox();
            this.releasedHistoryLabel = new System.Windows.Forms.Label();
            this.releasedGridView = new System.Windows.Forms.DataGridView();
            this.SpotId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpotName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ScheduledCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Released = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActualRelease = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnScheduled = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsRelease = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.NetworksList = new System.Windows.Forms.ComboBox();
            this.Apply = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moreInfoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mediaplanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SchedulesList = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rangeBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.releasedGridView)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectReleasedBtn
            // 
            resources.ApplyResources(this.selectReleasedBtn, "selectReleasedBtn");
            this.selectReleasedBtn.Name = "selectReleasedBtn";
            this.selectReleasedBtn.UseVisualStyleBackColor = true;
            this.selectReleasedBtn.Click += new System.EventHandler(this.selectReleasedBtn_Click);
            // 
            // endLabel
            // 
            resources.ApplyResources(this.endLabel, "endLabel");
            this.endLabel.Name = "endLabel";
            // 
            // beginLabel
            // 
            resources.ApplyResources(this.beginLabel, "beginLabel");
            this.beginLabel.Name = "beginLabel";
            // 
            // endDateTimePicker
            // 
            resources.ApplyResources(this.endDateTimePicker, "endDateTimePicker");
            this.endDateTimePicker.Name = "endDateTimePicker";
            this.endDateTimePicker.ValueChanged += new System.EventHandler(this.OnDateChanged);
            // 
            // beginDateTimePicker
            // 
            resources.ApplyResources(this.beginDateTimePicker, "beginDateTimePicker");
            this.beginDateTimePicker.Name = "beginDateTimePicker";
            this.beginDateTimePicker.ValueChanged += new System.EventHandler(this.OnDateChanged);
            // 
            // rangeBox
            // 
            resources.ApplyResources(this.rangeBox, "rangeBox");
            this.rangeBox.Controls.Add(this.selectReleasedBtn);
            this.rangeBox.Controls.Add(this.endLabel);
            this.rangeBox.Controls.Add(this.beginLabel);
            this.rangeBox.Controls.Add(this.endDateTimePicker);
            this.rangeBox.Controls.Add(this.beginDateTimePicker);
            this.rangeBox.Name = "rangeBox";
            this.rangeBox.TabStop = false;
            // 
            // releasedHistoryLabel
            // 
            resources.ApplyResources(this.releasedHistoryLabel, "releasedHistoryLabel");
            this.releasedHistoryLabel.Name = "releasedHistoryLabel";
            // 
            // releasedGridView
            // 
            this.releasedGridView.AllowUserToAddRows = false;
            this.releasedGridView.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.releasedGridView, "releasedGridView");
            this.releasedGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.releasedGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.releasedGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.releasedGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SpotId,
            this.SpotName,
            this.ScheduledCount,
            this.Released,
            this.ActualRelease,
            this.UnScheduled,
            this.Count,
            this.IsRelease});
            this.releasedGridView.MultiSelect = false;
            this.releasedGridView.Name = "releasedGridView";
            this.releasedGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.releasedGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnCellFormatting);
            this.releasedGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnCellMouseClick);
            // 
            // SpotId
            // 
            this.SpotId.DataPropertyName = "Id";
            resources.ApplyResources(this.SpotId, "SpotId");
            this.SpotId.Name = "SpotId";
            this.SpotId.ReadOnly = true;
            // 
            // SpotName
            // 
            this.SpotName.DataPropertyName = "Name";
            resources.ApplyResources(this.SpotName, "SpotName");
            this.SpotName.Name = "SpotName";
            this.SpotName.ReadOnly = true;
            // 
            // ScheduledCount
            // 
            this.ScheduledCount.DataPropertyName = "ScheduledCount";
            resources.ApplyResources(this.ScheduledCount, "ScheduledCount");
            this.ScheduledCount.Name = "ScheduledCount";
            this.ScheduledCount.ReadOnly = true;
            // 
            // Released
            // 
            this.Released.DataPropertyName = "ReleasedCount";
            resources.ApplyResources(this.Released, "Released");
            this.Released.Name = "Released";
            this.Released.ReadOnly = true;
            // 
            // ActualRelease
            // 
            this.ActualRelease.DataPropertyName = "UnReleasedCount";
            resources.ApplyResources(this.ActualRelease, "ActualRelease");
            this.ActualRelease.Name = "ActualRelease";
            this.ActualRelease.ReadOnly = true;
            // 
            // UnScheduled
            // 
            this.UnScheduled.DataPropertyName = "UnScheduledCount";
            resources.ApplyResources(this.UnScheduled, "UnScheduled");
            this.UnScheduled.Name = "UnScheduled";
            this.UnScheduled.ReadOnly = true;
            // 
            // Count
            // 
            this.Count.DataPropertyName = "CommonCount";
            resources.ApplyResources(this.Count, "Count");
            this.Count.Name = "Count";
            this.Count.ReadOnly = true;
            // 
            // IsRelease
            // 
            this.IsRelease.DataPropertyName = "IsRelease";
            resources.ApplyResources(this.IsRelease, "IsRelease");
            this.IsRelease.Name = "IsRelease";
            this.IsRelease.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Id";
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Name";
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "ReleasedCount";
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "UnReleasedCount";
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "UnScheduledCount";
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Count";
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // NetworksList
            // 
            this.NetworksList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NetworksList.FormattingEnabled = true;
            resources.ApplyResources(this.NetworksList, "NetworksList");
            this.NetworksList.Name = "NetworksList";
            this.NetworksList.SelectedIndexChanged += new System.EventHandler(this.OnNetworkChanged);
            // 
            // Apply
            // 
            resources.ApplyResources(this.Apply, "Apply");
            this.Apply.Name = "Apply";
            this.Apply.UseVisualStyleBackColor = true;
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // Cancel
            // 
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Name = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moreInfoMenuItem,
            this.mediaplanMenuItem});
            this.contextMenu.Name = "contextMenu";
            resources.ApplyResources(this.contextMenu, "contextMenu");
            // 
            // moreInfoMenuItem
            // 
            this.moreInfoMenuItem.Name = "moreInfoMenuItem";
            resources.ApplyResources(this.moreInfoMenuItem, "moreInfoMenuItem");
            this.moreInfoMenuItem.Click += new System.EventHandler(this.OnShowMoreInfo);
            // 
            // mediaplanMenuItem
            // 
            this.mediaplanMenuItem.Name = "mediaplanMenuItem";
            resources.ApplyResources(this.mediaplanMenuItem, "mediaplanMenuItem");
            // 
            // SchedulesList
            // 
            this.SchedulesList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SchedulesList.FormattingEnabled = true;
            resources.ApplyResources(this.SchedulesList, "SchedulesList");
            this.SchedulesList.Name = "SchedulesList";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ReleasedForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SchedulesList);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.NetworksList);
            this.Controls.Add(this.releasedGridView);
            this.Controls.Add(this.rangeBox);
            this.Controls.Add(this.releasedHistoryLabel);
            this.Name = "ReleasedForm";
            this.ShowInTaskbar = false;
            this.rangeBox.ResumeLayout(false);
            this.rangeBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.releasedGridView)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
         #endregion

		/// <summary>
		/// One planned occurrence of a spot taken from a grid block; PlanReleased is the block
		/// start plus the durations of the creatives placed before it in that block.
		/// </summary>
		class SpotScheduled
		{
			public int PositionId;				// spot position id
			public string SpotName;				// spot name
			public DateTime BlockReleased;		// time block/page start
			public int BlockLength;				// duration of block/page, sesc
			public DateTime PlanReleased;		// scheduled time for the start of playing a spot, sec
			public GridBlockType BlockType;		// type of block
			public bool? MarkAsReleased;		// is released
			public DateTime? ReleaseDate;		// release DateTime
		}

		// handle checked/unchecked items in the grid over dictionary
		// history data
		public class DateReleased
		{
			private int? positionId;					// position id

			/// <summary>
			/// Null for entries built from plays that matched no planned position;
			/// IsSpotUnScheduled relies on that to count them.
			/// </summary>
			private DateTime? sheduledDate;				// date when spot scheduled
			private DateTime? releasedDate;				// date when spot released
			
			/// <summary>
			/// Release state that Apply writes; true for a matched play, otherwise copied from the
			/// manual mark.
			/// </summary>
			private bool isRelease;						// is released checkbox
			/// <summary>
			/// A true value makes Apply skip the entry, so a manual mark already stored is left as
			/// it is.
			/// </summary>
			private bool? markAsRelease;				// mark as relesed

			#region  Constructor
			
			public DateReleased()
			{
			}

			public DateReleased(int? blockId, DateTime? scheduleDate, DateTime? releasedDate, bool isRelease, bool? markAsRelease)
			{
				this.positionId = blockId;
				this.sheduledDate = scheduleDate;
				this.releasedDate = releasedDate;
				this.isRelease = isRelease;
				this.markAsRelease = markAsRelease;
			}
			#endregion
			#region Gets/Sets

			public int? PositionId
			{
				get { return positionId; }
				set { positionId = value; }
			}
			public DateTime? ScheduleDate
			{
				get { return sheduledDate; }
				set { sheduledDate = value; }
			}
			public DateTime? ReleasedDate
			{
				get { return releasedDate; }
				set { releasedDate = value; }
			}
			public bool IsRelease
			{
				get { return isRelease; }
				set { isRelease = value; }
			}
			public bool? MarkAsRelease
			{
				get { return markAsRelease; }
				set { markAsRelease = value; }
			}
			#endregion
			/// <summary>
			/// Copies every field; all are value or nullable types, so the details dialog can edit
			/// the copy without touching the original.
			/// </summary>
			public DateReleased CreateCopy()
			{
				return new DateReleased(positionId, sheduledDate, releasedDate, isRelease, markAsRelease);
			}
		}

		// grid data
		private class SpotReleased : IComparable
		{
			private int id;									// spot position id in mp_positions table or ph_id from PH_PLAY_HISTORY table
			private string name;							// spot name
			private int scheduledCount;						// count of scheduled spots
			private int releasedCount;						// count of released spots
			private int unReleasedCount;					// count of unreleased spots
			private int unScheduledCount;					// count of unscheduled spots
			private int commonCount;						// count of released and unscheduled spots

			private bool isRelease;							// spot is released
			/// <summary>
			/// One entry per planned position plus one per unmatched play; OnShowMoreInfo replaces
			/// this list and recomputes every count from it.
			/// </summary>
			private List<DateReleased> releasedDateList = new List<DateReleased>();	// data items
			#region Gets/Sets
			public int Id
			{
				get { return id; }
				set { id = value; }
			}
			public string Name
			{
				get { return name; }
				set { name = value; }
			}
			public int ScheduledCount
			{
				get { return scheduledCount; }
				set { scheduledCount = value; }
			}
			public int ReleasedCount
			{
				get { return releasedCount; }
				set { releasedCount = value; }
			}
			public int UnReleasedCount
			{
				get { return unReleasedCount; }
				set { unReleasedCount = value; }
			}
			public int UnScheduledCount
			{
				get { return unScheduledCount; }
				set { unScheduledCount = value; }
			}
			public int CommonCount
			{
				get { return commonCount; }
				set { commonCount = value; }
			}			
			public bool IsRelease
			{
				get { return isRelease; }
				set { isRelease = value; }
			}
			public List<DateReleased> ReleasedDateList
			{
				get { return releasedDateList; }
				set { releasedDateList = value; }
			}
			#endregion
			/// <summary>
			/// Used by List.Sort to order rows by spot name; the cast throws if an object of
			/// another type is compared.
			/// </summary>
			public int CompareTo(object obj)
			{
				SpotReleased item= (SpotReleased)obj;
				return name.CompareTo(item.Name);
			}
		}

		/// <summary>
		/// One logged play; used marks it as consumed, so no play is matched to two planned
		/// positions or also counted as unscheduled.
		/// </summary>
		private class SpotHistory
		{
			public int? PositionId;
			public DateTime SpotReleased;
			public bool used;
		}

		///////////////////////////////////////////////
		public ReleasedForm(MediaPlannerControl component)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.component = component;

            // Members are set before DataSource so items show names and expose Id as soon as they
            // are bound.
            NetworksList.ValueMember = "Id";
            NetworksList.DisplayMember = "Name";

            List<Network> networks = component.DataAccessor.GetNetworks();
            NetworksList.DataSource  = networks;
            // The && reads Apply.Enabled before the assignment, so both buttons end enabled only
            // if Apply was already enabled and at least one network was loaded.
            selectReleasedBtn.Enabled = Apply.Enabled = Apply.Enabled && networks != null && networks.Count > 0;
		}
		///////////////////////////////////////////////
		private void selectReleasedBtn_Click(object sender, System.EventArgs e)
		{
			// get range
			DateTime beginDate	= this.beginDateTimePicker.Value.Date;
			// Stretches the end to the last second of its day, so an end of 5 March becomes 5
			// March 23:59:59 and the range covers whole days; the check below then returns only
			// when the begin day is after the end day.
			DateTime endDate	= this.endDateTimePicker.Value.Date.AddDays(1).AddSeconds(-1);
			if(beginDate >= endDate)
				return;
			// get network
			Network net = (Network)NetworksList.SelectedItem;
			if(net == null)
				return;

			// get schedule
			Schedule schedule = (Schedule)this.SchedulesList.SelectedItem;
			if(schedule == null)
				return;


			// Records the chosen network, schedule and range in the component log before any work
			// starts.
			StringBuilder log = new StringBuilder();
			log.Append("@ Release check @ ");
			log.AppendFormat("Network={0}({1}), ", net.Id, net.Name);
			log.AppendFormat("Schedule={0}({1}), ", schedule.Id, schedule.Name);
			log.AppendFormat("From={0}, ", beginDate.ToShortDateString());
			log.AppendFormat("To={0}", endDate.ToShortDateString());
			this.component.WriteLog(log.ToString(), Actions.WorkOffline);

			// Order matters: OnSelectReleased unpacks these items by index 0 to 3.
			List<object> param = new List<object> { net, schedule, beginDate, endDate };

			this.progressDlg = new Progress(Properties.Resources.Str_DataProcessing, string.Format(Properties.Resources.Str_ProgressDone, "0", "X"));
			// Zero until SelectSpotsState knows how many spots were planned.
			this.progressDlg.ProgressLine.Maximum = 0;
			this.progressDlg.UserObject = param;
			this.progressDlg.OnUpdateStep += new MediaPlanner.Forms.Progress.UpdateStep(OnSelectReleased);
			// ShowDialog blocks this handler; the work itself runs in the OnUpdateStep callback,
			// which receives the param list as its user object.
			this.progressDlg.ShowDialog();
		}
		private void OnSelectReleased(object sender, object userObject)
		{
			List<object> param	= (List<object>)userObject;
	

			Network net			= (Network)param[0];
			Schedule schedule		= (Schedule)param[1];
			DateTime beginDate	= (DateTime)param[2];
			DateTime endDate	= (DateTime)param[3];
			int selectState		= 1;
			
			// The network's MediaGrid is pointed at the chosen schedule and its blocks cleared
			// before the new view is built over it.
			MediaGrid grid = this.component.GetMediaGrid(net);
			grid.Schedule = schedule;
			grid.ClearBlocks();

			// create new AdvertisingGridView
			this.CurrentGridView = new AdvertisingGridView(null, grid, beginDate, endDate, selectState);

			// get spots effective value state - scheduled, scheduled but not released, played
			this.SelectSpotsState(net, schedule, beginDate, endDate);
		}
		/// <summary>
		/// Merges the plan with the play history spot by spot. Plan keys are DDB_ID values and are
		/// looked up directly among the history's ph_id keys, so spots that were played but never
		/// planned get no row.
		/// </summary>
		private void SelectSpotsState(Network net, Schedule curSchedule, DateTime beginDate, DateTime endDate)
		{
			// get release spot's plan
			Dictionary<int, List<SpotScheduled>> spotsPlanned = GetReleaseSpotsPlan(net, curSchedule);
			// Each planned spot is one progress step.
			Progress.SafeUpdateMaximum(progressDlg, spotsPlanned.Count);
			Progress.SafeUpdateText(progressDlg, string.Format(Properties.Resources.Str_ProgressDone, 0, spotsPlanned.Count));

			// get release spot's history play
			Dictionary<int, List<SpotHistory>> spotHistory	= GetReleasedSpotsHistory(beginDate.AddSeconds(-TimeOffset), endDate.AddSeconds(TimeOffset));
		
			// marge scheduled and real played spot
			List<SpotReleased> spotsList = new List<SpotReleased>();
			int counter = 0;
			foreach(KeyValuePair<int, List<SpotScheduled>> item in spotsPlanned)
			{
				SpotReleased spot = new SpotReleased();
				// not played
				if(!spotHistory.ContainsKey(item.Key))
				{
					// get summary
					spot.Id					= item.Key;
					// Indexing is sound because GetReleaseSpotsPlan creates every list with one
					// item.
					spot.Name				= item.Value[0].SpotName;
					spot.ScheduledCount		= item.Value.Count;
					spot.UnReleasedCount	= item.Value.Count;
					
					#region Get spots state from DB
					foreach(SpotScheduled it in item.Value)
					{
						// With no play for this spot, only a manual mark read from the database
						// counts as a release.
						bool  mReleased= it.MarkAsReleased.HasValue  && it.MarkAsReleased.Value;

						if(mReleased)
							spot.ReleasedCount++;

						spot.ReleasedDateList.Add(
							new DateReleased(it.PositionId,it.PlanReleased, mReleased? it.ReleaseDate: null, mReleased, it.MarkAsReleased)
							);
					}

					// Example: 5 planned with 2 marked gives Released 2, UnReleased 3 and Common
					// 2; UnScheduledCount stays 0 because there is no history.
					spot.UnReleasedCount	-= spot.ReleasedCount;
					spot.CommonCount		= spot.ScheduledCount - spot.UnReleasedCount;
					#endregion
				}
				else // has release spot's history play
				{
					// get summary
					spot.Id				= item.Key;
					spot.Name			= item.Value[0].SpotName;
					spot.ScheduledCount = item.Value.Count;

					// set relative playposition
					this.ChangeHistoryItem(spotHistory[item.Key], item.Value);

					#region Get release spot's datetime list
					// ChangeHistoryItem has already run, so plays tied to a planned position by
					// release date are found by id in the first lookup below.
					foreach(SpotScheduled s_item in item.Value)
					{
						// Lookup by position id first, then by the TimeOffset window; both consume
						// the play they return, so the order of planned items decides which one
						// gets a play that fits several.
						SpotHistory h_item = this.GetSpotHistory(spotHistory[item.Key], s_item.PositionId);
						if(h_item == null)
						{
							h_item = this.GetSpotHistory(spotHistory[item.Key], s_item.PlanReleased);
						}

						bool markReleased = s_item.MarkAsReleased.HasValue && s_item.MarkAsReleased.Value;

						// ReleasedCount grows only on a matched play; a manual mark without a play
						// still flags the entry released but is not counted here.
						if(h_item != null)
						{
							spot.ReleasedCount++;
							spot.ReleasedDateList.Add (
								new DateReleased(
									s_item.PositionId,
									s_item.PlanReleased,
									markReleased? s_item.ReleaseDate: h_item.SpotReleased,
										true,
										s_item.MarkAsReleased
									)
								);
						}
						else
							spot.ReleasedDateList.Add(
								new DateReleased(
								s_item.PositionId,
								s_item.PlanReleased,
								markReleased ? s_item.ReleaseDate : null,
								markReleased,
								s_item.MarkAsReleased
								)
								);
					}

					spot.UnReleasedCount = spot.ScheduledCount - spot.ReleasedCount;
					#endregion

					#region Get Unscheduled Spots
					// Must follow the matching loop, because any play still unused there is
					// counted as unscheduled. Example: 3 planned, 2 matched and 1 extra play gives
					// Released 2, UnReleased 1, UnScheduled 1 and Common 3.
					List<SpotHistory> unhandled = GetUnhandledSpotHistory(spotHistory[item.Key]);
					spot.UnScheduledCount = unhandled.Count;
					spot.CommonCount = spot.ReleasedCount + spot.UnScheduledCount;

					// These entries have no schedule date and are neither flagged released nor
					// marked, so Apply writes released = false for those that carry a position id.
					foreach(SpotHistory h_item in unhandled)
						spot.ReleasedDateList.Add(
							new DateReleased(
								h_item.PositionId,
								null,
								h_item.SpotReleased,
								false,
								 false
								)
							);
					#endregion
					
				}
				// A row counts as fully released only when every planned position was counted and
				// no extra play exists.
				spot.IsRelease = spot.ScheduledCount == spot.ReleasedCount  && spot.UnScheduledCount == 0;
				spotsList.Add(spot);

				// Counter is advanced after each spot so the dialog shows done out of total.
				Progress.SafeUpdateStep(progressDlg, ++counter);
				Progress.SafeUpdateText(progressDlg, string.Format(Properties.Resources.Str_ProgressDone, counter, spotsPlanned.Count));
			}
			
			// sort sport list by name
			spotsList.Sort();
			// fill grid
			this.UpdateReleasedGridView(spotsList);				
		}
		private delegate void OnReleasedGridViewCallback(DataGridView grid, List<SpotReleased> spotsList);
		private void UpdateReleasedGridView(List<SpotReleased> spotsList)
		{
			// since we are updating a UI control on a separate thread, we should invoke (or marshal) 
			// out requests
			// see: http://www.codeproject.com/csharp/delegatesevents.asp
			if(this.releasedGridView.InvokeRequired)
			{
				OnReleasedGridViewCallback d = new OnReleasedGridViewCallback(OnUpdateReleasedGridView);
				// Invoke runs the binding on the grid's thread and waits for it to finish.
				this.releasedGridView.Invoke(d, new object[] { this.releasedGridView,  spotsList});
				return;
			}
			
			OnUpdateReleasedGridView(this.releasedGridView, spotsList);
		}

		private void OnUpdateReleasedGridView(DataGridView grid, List<SpotReleased> spotsList)
		{
			// List<T> raises no change notifications, so later edits to its items show only after
			// the grid repaints.
			grid.DataSource = spotsList;
		}

		// mark with posid
		void ChangeHistoryItem(List<SpotHistory> historyItems, List<SpotScheduled> scheduledItems)
		{
			// Gives a play the position id of any planned item whose stored ReleaseDate equals the
			// play time exactly; if several match, the last one in the list wins.
			foreach(SpotHistory h_item in historyItems)
				if(h_item != null)
					foreach(SpotScheduled s_item in scheduledItems)
						if(s_item != null)
							if(s_item.ReleaseDate.HasValue && s_item.ReleaseDate.Value == h_item.SpotReleased)
								h_item.PositionId = s_item.PositionId;
		}

		/// <summary>
		/// Returns the first unused play with this position id and marks it used; plays with a null
		/// id never match.
		/// </summary>
		private SpotHistory GetSpotHistory(List<SpotHistory> historyList, int positionId)
		{
			foreach(SpotHistory item in historyList)
				if(item.used == false)
					if(item.PositionId == positionId)
					{
						item.used = true;
						return item;
					}
			return null;
		}
		/// <summary>
		/// Returns the first unused play in list order, not the nearest one, whose time lies within
		/// TimeOffset seconds of the plan time, bounds included, and marks it used.
		/// </summary>
		private SpotHistory GetSpotHistory(List<SpotHistory> historyList, DateTime spotPlanReleased)
		{
			foreach(SpotHistory item in historyList)
				if(item.used == false)
					if(spotPlanReleased.AddSeconds(-TimeOffset) <= item.SpotReleased && item.SpotReleased <= spotPlanReleased.AddSeconds(TimeOffset))
					{
						item.used = true;
						return item;
					}
			return null;
		}

		/// <summary>
		/// Collects and consumes every play still unused, so a second call on the same list returns
		/// an empty list.
		/// </summary>
		private List<SpotHistory> GetUnhandledSpotHistory(List<SpotHistory> historyList)
		{
			List<SpotHistory> retVal = new List<SpotHistory>();
			foreach(SpotHistory item in historyList)
				if(item.used == false)
				{
					item.used = true;
					retVal.Add(item);
				}
			return retVal;	
		}

		/// <summary>
		/// Walks the grid column by column and row by row, and groups creative phonograms by
		/// DDB_ID. It skips text elements and references whose Version is not 1.
		/// </summary>
		Dictionary<int, List<SpotScheduled>> GetReleaseSpotsPlan(Network net, Schedule curSchedule)
		{
			// get release spot's plan
			Dictionary<int, List<SpotScheduled>> spotsPlanned = new Dictionary<int, List<SpotScheduled>>();
			for(int column = 0; column != this.CurrentGridView.ColumnsCount; column++)
				for(int row = 0; row != this.CurrentGridView.RowsCount; row++)
				{
					GridBlock block = this.CurrentGridView.GetBlock(column, row);
					if(block == null)
						continue;
					// Offset in seconds from the block start, grown by each added creative's
					// duration. Example: a block at 12:00:00 with creatives of 30 and 20 seconds
					// gives plan times 12:00:00 and 12:00:30.
					int released = 0;
					for(int i = 0; i != block.Phonograms.Count; i++)
					{
						ReferenceSet<Phonogram>.ReferenceItem phRef = block.Phonograms[i];
						if(phRef != null && phRef.Version == 1)	// check if this block is actual
							if(phRef.Value.DDB_ID != null)	// check if this block is creative not text element
							{
								// if grid select spot only for curSchedule
								if(curSchedule != null && curSchedule.Id == -1)
								{
									// This filter runs only when the selected schedule's Id is -1
									// and keeps phonograms whose media plan lists that Id; a
									// skipped phonogram does not advance the offset, since
									// continue bypasses the duration sum.
									bool curSchedFlag = phRef.Value.MediaPlan.ScheduleItems.Exists(delegate(Schedule sched){ return sched.Id == curSchedule.Id;});
									if(!curSchedFlag)
										continue;
								}

								int spotId			= phRef.Value.DDB_ID.Value;
								
								SpotScheduled item	= new SpotScheduled();
								item.PositionId		= phRef.Id;
								item.SpotName		= phRef.Value.Text;
								item.PlanReleased	= block.DateTime.AddSeconds(released);
								item.BlockReleased	= block.DateTime;
								item.BlockLength	= block.Duration;
								item.BlockType		= block.Type;

								try
								{
									// Reads the attribute for the phonogram's own current
									// schedule. Any exception is swallowed and the item stays as
									// far as it got: if Released is true but ReleaseDate is null,
									// MarkAsReleased stays true with no ReleaseDate.
									PositionAttribute value = phRef[phRef.Value.CurrentSchedule.Id];
									if(value.Released != null)
										item.MarkAsReleased = value.Released.Value;
									if(item.MarkAsReleased != null && item.MarkAsReleased.Value)
										item.ReleaseDate = value.ReleaseDate.Value;
								}
								catch{}
								if(spotsPlanned.ContainsKey(spotId))
									spotsPlanned[spotId].Add(item);
								else
								{
									List<SpotScheduled> items = new List<SpotScheduled>();
									items.Add(item);
									spotsPlanned.Add(spotId, items);
								}
								released += phRef.Value.Duration;
							}
					}
				}
			return spotsPlanned;
		}

		/// <summary>
		/// Loads plays in [begin, end] for the grid's schedule, keeping rows with a ph_id and no
		/// playerId, grouped by ph_id. The caller widens the range by TimeOffset so that plays just
		/// outside the chosen days can still match planned times at the edges.
		/// </summary>
		Dictionary<int, List<SpotHistory>> GetReleasedSpotsHistory(DateTime begin, DateTime end)
		{
			Dictionary<int, List<SpotHistory>> retVal= new Dictionary<int, List<SpotHistory>>();
			

			
			Dictionary<string, object> pars = new Dictionary<string, object>();
			pars[ "ScheduleId" ]= CurrentGridView.MediaGrid.Schedule.Id;
			pars[ "BegDate" ]	= begin;
			pars[ "EndDate" ]	= end;

			DataTable spotsHistory = this.component.DataAccessor.Select(
				@"
                SELECT ph_id, mp_pos_id, PlayTime 
                FROM PH_PLAY_HISTORY 
                WHERE sch_id = @ScheduleId 
	                AND PlayTime >= @BegDate AND  PlayTime <= @EndDate 
	                AND ph_id IS NOT NULL
	                AND playerId IS NULL
            ", pars);

			foreach(DataRow row in spotsHistory.Rows)
			{
				// The casts expect ph_id as int and PlayTime as DateTime; a null mp_pos_id becomes
				// a null PositionId.
				int key					= (int)row["ph_id"];
				SpotHistory item		= new SpotHistory();
				item.SpotReleased		= (DateTime)row["PlayTime"];
				item.PositionId			= row.IsNull("mp_pos_id") ? null: (int?)row["mp_pos_id"];	// позиция, полученная в результате обработки плана на ошибочном месте

				if(retVal.ContainsKey(key))
					retVal[key].Add(item);
				else
				{
					List<SpotHistory> items = new List<SpotHistory>();
					items.Add(item);
					retVal.Add(key, items);
				}
			}
			return retVal;
		}


		/// <summary>
		/// Colors whole rows. Because &amp;&amp; binds tighter than ||, yellow means partly
		/// released or at least one unscheduled play. Orange for no release is set afterwards and
		/// wins: 4 planned, 0 released and 1 unscheduled ends orange.
		/// </summary>
		private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Header rows have a negative index and no bound item.
			if(e.RowIndex < 0)
				return;
			DataGridView grid = (DataGridView)sender;

			SpotReleased row = (SpotReleased)grid.Rows[e.RowIndex].DataBoundItem;
			if(row == null)
				return;

			if(row.ScheduledCount > row.ReleasedCount && row.ReleasedCount > 0 || row.UnScheduledCount > 0)
				e.CellStyle.BackColor = Color.FromArgb(253,222,115);

			if(row.ReleasedCount == 0)
				e.CellStyle.BackColor = Color.FromArgb(254,140,86);
		}

		/// <summary>
		/// Writes each entry's release state to the database, then sets the form's result to OK.
		/// </summary>
		private void Apply_Click(object sender, EventArgs e)
		{
			Schedule schedule = (Schedule)this.SchedulesList.SelectedItem;
			if(schedule == null)
				return;
            
		    // Positions of the selected schedule at version 1. An entry whose PositionId matches
		    // one is written to mp_position_replacement by that attribute's Id; otherwise it goes
		    // to mp_positions by the position id.
		    List<PositionAttribute> positions =  component.DataAccessor.GetPositions(schedule.Id, /*mp version*/1); 

			foreach(DataGridViewRow dataRow in this.releasedGridView.Rows)
			{	
				if(dataRow == null)
					continue;
				SpotReleased row = (SpotReleased)dataRow.DataBoundItem;
				if(row == null)
					continue;

				foreach(DateReleased block in row.ReleasedDateList)
				{
					if(block == null)
						continue;
					// это релизы вставленные для позиций загружеными спотами, но 
					// уже отмеченными вручную, по этому не обрабатываем
					if(block.MarkAsRelease != null && block.MarkAsRelease.Value)
						continue;

					Dictionary<string, object> pars = new Dictionary<string, object>();

					// Without a released date, pars has no release_date key and only released =
					// false is sent; with one, release_date is that date when IsRelease is set and
					// null otherwise.
					if(block.ReleasedDate != null)
						pars[ "release_date" ]	= block.IsRelease ? block.ReleasedDate : null;
					pars[ "released" ]  = block.ReleasedDate != null && block.IsRelease;
					
					PositionAttribute pos = positions.Find(delegate(PositionAttribute x){ return x.PositionId == block.PositionId;});

					if(pos != null)// выставка базируется на mp_position_replacement
					{
						// The write happens for any entry with a PositionId; the row's IsRelease
						// does not change the table or the values used.
						if(row.IsRelease)
						{
							if(block.PositionId != null)
								component.DataAccessor.ExecuteUpdateQuery("mp_position_replacement", string.Format("id={0}", pos.Id), pars);
						}
						if(!row.IsRelease)
						{
							if(block.PositionId != null)
								component.DataAccessor.ExecuteUpdateQuery("mp_position_replacement", string.Format("id={0}", pos.Id), pars);
						}
					}
					else //выставка базируется на mp_positions
					{
						if(row.IsRelease)
						{
							if(block.PositionId != null)
								component.DataAccessor.ExecuteUpdateQuery("mp_positions", string.Format("id={0}", block.PositionId), pars);
						}
						if(!row.IsRelease)
						{
							if(block.PositionId != null)
								component.DataAccessor.ExecuteUpdateQuery("mp_positions", string.Format("id={0}", block.PositionId), pars);
						}
					}
				}
			}
			DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// Used by OnShowMoreInfo to drop entries left with neither date after editing.
		/// </summary>
		private static bool IsAllDateEmpty(DateReleased item)
		{
			return ((item.ScheduleDate == null) && (item.ReleasedDate == null));
		}
		/// <summary>
		/// An entry counts as released only with both a date and the IsRelease flag.
		/// </summary>
		private static bool IsSpotRelease(DateReleased item)
		{
			return (item.ReleasedDate != null && item.IsRelease);
		}
		/// <summary>
		/// A release date without a schedule date marks a play outside the plan.
		/// </summary>
		private static bool IsSpotUnScheduled(DateReleased item)
		{
			return (item.ScheduleDate == null && item.ReleasedDate != null);
		}
		/// <summary>
		/// Opens ReleasedInfo on copies, so Cancel leaves the row unchanged; on OK the edited list
		/// replaces the row's list and every count is recomputed from it.
		/// </summary>
		private void OnShowMoreInfo(object sender, System.EventArgs e)
		{
			if(this.releasedGridView.SelectedRows.Count == 0)
				return;
			SpotReleased spot = (SpotReleased)this.releasedGridView.SelectedRows[0].DataBoundItem;
			if(spot == null)
				return;

			List<DateReleased> orig = new List<DateReleased>();

			foreach ( DateReleased item in spot.ReleasedDateList) 
			{
				orig.Add(item.CreateCopy());
			}

			ReleasedInfo info = new ReleasedInfo(spot.Name,orig);
			if(info.ShowDialog() == DialogResult.Cancel)
				return;

			orig.RemoveAll(IsAllDateEmpty);

			spot.ReleasedDateList = orig;
		    spot.ReleasedCount    = spot.ReleasedDateList.FindAll(IsSpotRelease).Count;
			// Example: 4 planned, 3 released entries and 1 entry with only a release date gives
			// UnReleased 1, UnScheduled 1, Common 4 and IsRelease false.
			spot.UnReleasedCount  = spot.ScheduledCount - spot.ReleasedCount;
			spot.UnScheduledCount = spot.ReleasedDateList.FindAll(IsSpotUnScheduled).Count;
			spot.CommonCount	  = spot.ReleasedCount + spot.UnScheduledCount;
				
			spot.IsRelease = spot.ScheduledCount == spot.ReleasedCount && spot.UnScheduledCount == 0;
			// Repaints so OnCellFormatting recolors the row from the new counts.
			this.releasedGridView.Invalidate();
		}

		/// <summary>
		/// Right-click only: rebuilds the media plan submenu from the plans that hold the clicked
		/// spot. Bound rows exist only after a selection run, so CurrentGridView is set by then.
		/// </summary>
		private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if(e.Button != MouseButtons.Right)
				return;
			if(e.RowIndex < 0)
				return;
			// Cells[0] is the SpotId column, bound to the spot's Id.
			int spotId = (int)this.releasedGridView.Rows[e.RowIndex].Cells[0].Value;

			List<MediaPlan> mediaplans = new List<MediaPlan>();

			for(int column = 0; column != this.CurrentGridView.ColumnsCount; column++)
				for(int row = 0; row != this.CurrentGridView.RowsCount; row++)
				{
					GridBlock block = this.CurrentGridView.GetBlock(column, row);
					if(block == null)
						continue;

					for(int i = 0; i != block.Phonograms.Count; i++)
					{
						ReferenceSet<Phonogram>.ReferenceItem phRef = block.Phonograms[i];
						if(phRef != null && phRef.Version == 1)	// check if this block is actual
							if(phRef.Value.DDB_ID != null)	// check if this block is creative not text element
							{
								int itemId = phRef.Value.DDB_ID.Value;
								// Unlike GetReleaseSpotsPlan, no schedule filter applies here;
								// each plan is added once, compared by Id.
								if(spotId == itemId && !mediaplans.Exists(delegate(MediaPlan mp){ return mp.Id == phRef.Value.MediaPlan.Id;}))
									mediaplans.Add(phRef.Value.MediaPlan);
							}
					}
				}

			// Old items are cleared each time so the submenu lists only the clicked spot's plans.
			this.mediaplanMenuItem.DropDownItems.Clear();
			this.mediaplanMenuItem.Enabled = mediaplans.Count != 0;

			foreach(MediaPlan mp in mediaplans)
			{
				ToolStripMenuItem item	= new ToolStripMenuItem(mp.Name);
				item.Name				= mp.Name;
				// Tag carries the plan to Mediaplan_ItemClick.
				item.Tag				= mp;
				item.Click				+=new EventHandler(Mediaplan_ItemClick);
				this.mediaplanMenuItem.DropDownItems.Add(item);
			}

			this.contextMenu.Show(Control.MousePosition);
		}

		private void Mediaplan_ItemClick(object sender, System.EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			MediaPlan mediaplan = (MediaPlan)item.Tag;
			if(mediaplan == null)
				return;
			this.component.OpenMediaPlan(mediaplan);
		}

		/// <summary>
		/// Reloads the schedules for the selected network; both buttons are enabled only while it
		/// has at least one schedule.
		/// </summary>
		private void OnNetworkChanged(object sender, System.EventArgs e)
		{
			List<Schedule> schedules = new List<Schedule>();
			foreach(Schedule item in component.DataAccessor.GetSchedulesByNetwork((Network)NetworksList.SelectedItem))
				schedules.Add(item);

			SchedulesList.ValueMember = "Id";
			SchedulesList.DisplayMember = "Name";

			SchedulesList.DataSource  = schedules;
			selectReleasedBtn.Enabled = Apply.Enabled = schedules != null && schedules.Count > 0;
		}

		/// <summary>
		/// Keeps begin no later than end by moving end forward, time of day included; begin itself
		/// is never moved.
		/// </summary>
		private void OnDateChanged(object sender, System.EventArgs e)
		{
			if(this.beginDateTimePicker.Value > this.endDateTimePicker.Value)
				this.endDateTimePicker.Value = this.beginDateTimePicker.Value;
		}
	}
}
