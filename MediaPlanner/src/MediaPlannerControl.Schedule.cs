using System;
using System.Windows.Forms;
using MediaPlanner.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;

namespace MediaPlanner
{
	/// <summary>
	/// The schedule and its spots: the advertising schedule, a plan and its spots, moving a plan,
	/// the release check and the file control.
	/// </summary>
	public partial class MediaPlannerControl
	{
		private SpotShowTypes spotShowTypes;
		private CallbackTable callbackTable;

		/// <summary>The planner's kinds of spot, read once.</summary>
		public SpotShowTypes SpotShowTypes
		{
			get { return spotShowTypes ?? (spotShowTypes = new SpotShowTypes(DataAccessor.GetSpotShowTypes())); }
		}

		public CallbackTable CallbackTable
		{
			get { return callbackTable ?? (callbackTable = new CallbackTable(DataAccessor)); }
		}

		private void AddScheduleCommands()
		{
			toolStrip.Items.Add(new ToolStripSeparator());
			toolStrip.Items.Add(new ToolStripButton("Schedule", Resources.air, (s, e) => ShowAdvertisingSchedule()));
			toolStrip.Items.Add(new ToolStripButton("Open plan", Resources.edit_mp, (s, e) => OpenSelectedMediaPlan()));
			toolStrip.Items.Add(new ToolStripButton("Move plan", Resources.move_mp, (s, e) => MoveSelectedMediaPlan()));
			toolStrip.Items.Add(new ToolStripButton("Releases", Resources.spot_status, (s, e) => ShowDialog(new ReleasedForm(this))));
			toolStrip.Items.Add(new ToolStripButton("File control", Resources.spot_play, (s, e) => ShowDialog(new SetPeriodFilesControl(this))));
		}

		private void ShowDialog(Form form)
		{
			using (form)
				form.ShowDialog(this);
		}

		private void ShowAdvertisingSchedule()
		{
			using (AdvertisingScheduleForm form = new AdvertisingScheduleForm(this, Selected<MediaPlan>(mediaPlansGrid)))
				form.ShowDialog(this);
			RefreshAll();
		}

		/// <summary>
		/// Opens the plan with its spots; another manager's plan opens read-only for a user who
		/// may edit only his own.
		/// </summary>
		public void OpenMediaPlan(MediaPlan mediaPlan)
		{
			MediaPlan stored = DataAccessor.GetMediaPlan(mediaPlan.Id);
			bool readOnly = !CheckPermission(Utilities.Rights.ObjectsToAllEditPermission, false) && !stored.ContainsOwner(LogginUserId);
			using (MediaPlanForm form = new MediaPlanForm(this, stored, readOnly))
				form.ShowDialog(this);
		}

		private void OpenSelectedMediaPlan()
		{
			MediaPlan mediaPlan = Selected<MediaPlan>(mediaPlansGrid);
			if (mediaPlan != null)
				OpenMediaPlan(mediaPlan);
		}

		/// <summary>
		/// Moves the selected plan to the contractor, channel, schedule and start that the user
		/// chooses; positions that find no block at their time in the new schedule are dropped.
		/// </summary>
		private void MoveSelectedMediaPlan()
		{
			MediaPlan mediaPlan = Selected<MediaPlan>(mediaPlansGrid);
			if (mediaPlan == null)
				return;
			using (MoveMediaPlanForm form = new MoveMediaPlanForm(this, mediaPlan))
			{
				if (form.ShowDialog(this) != DialogResult.OK)
					return;
				int dropped = DataAccessor.MoveMediaPlan(mediaPlan, form.Covenantee, form.Network, form.Schedule, form.Date);
				WriteLog(string.Format("@ Move media plan @ MediaPlan={0}({1}), Contractor={2}, Schedule={3}, Begin={4:d}, Dropped={5}",
					mediaPlan.Id, mediaPlan.Name, form.Covenantee.Id, form.Schedule.Id, form.Date, dropped), Utilities.Actions.UPDATE);
				if (dropped > 0)
					MessageBox.Show(this, string.Format("{0}: {1}", Resources.Str_MoveMediaPlanWarning, dropped), Resources.Str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			RefreshAll();
		}
	}
}
