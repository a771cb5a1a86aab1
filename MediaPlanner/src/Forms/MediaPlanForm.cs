/*
 * Shows a media plan in a dialog with a header, a grid of its spots, and OK, Cancel and
 * spot-properties buttons. The header gives the contractor, schedule, dates and status.
 * Double-clicking a row or pressing the properties button runs EditSpot. EditSpot opens the spot
 * editor through PhonogramInput and, when the user accepts, stores the spot and redraws the grid.
 * OK and Cancel only close the form with their result; nothing about the plan itself is saved
 * here.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// A media plan and its spots; a spot's properties are edited and saved from here unless the
	/// plan is opened read-only.
	/// </summary>
	public class MediaPlanForm : Form
	{
		private readonly MediaPlannerControl component;
		private readonly MediaPlan mediaPlan;
		private readonly bool readOnly;
		private readonly DataGridView spotsGrid = MediaPlannerControl.CreateGrid();

		public MediaPlanForm(MediaPlannerControl component, MediaPlan mediaPlan, bool readOnly)
		{
			this.component = component;
			this.mediaPlan = mediaPlan;
			this.readOnly = readOnly;
			Text = mediaPlan.Name;
			Size = new System.Drawing.Size(640, 360);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;

			Label header = new Label
			{
				Dock = DockStyle.Top,
				Height = 40,
				Text = string.Format("{0}: {1}    {2}: {3} / {4}\n{5:d} - {6:d}    {7}", Resources.Str_Contractor, mediaPlan.Covenantee, Resources.Str_Schedule,
					mediaPlan.Network, mediaPlan.Schedule, mediaPlan.BeginDate, mediaPlan.EndDate, mediaPlan.Status)
			};
			spotsGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "PlanNumber", HeaderText = "#", FillWeight = 15 });
			spotsGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Text", HeaderText = Resources.Str_Spot, FillWeight = 100 });
			spotsGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Type", HeaderText = Resources.Str_SpotTypeName, FillWeight = 40 });
			spotsGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Duration", HeaderText = Resources.Str_Duration, FillWeight = 25 });
			// The grid binds to a new list holding the plan's spots, so spots added to the plan
			// later do not appear. Changes to a listed spot's own values do show after a Refresh.
			spotsGrid.DataSource = mediaPlan.Phonograms.ToList();
			spotsGrid.CellDoubleClick += (s, e) => EditSpot();

			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			// Read-only mode disables only this button. A double-click on a row still calls
			// EditSpot, so the readOnly check inside EditSpot is what stops the edit.
			Button edit = new Button { Text = Resources.Str_SpotProperties, AutoSize = true, Enabled = !readOnly };
			edit.Click += (s, e) => EditSpot();
			buttons.Controls.AddRange(new Control[] { cancel, ok, edit });
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.Add(spotsGrid);
			Controls.Add(header);
			Controls.Add(buttons);
		}

		/// <summary>
		/// Edits the selected spot and saves it.
		/// </summary>
		private void EditSpot()
		{
			Phonogram spot = spotsGrid.CurrentRow == null ? null : spotsGrid.CurrentRow.DataBoundItem as Phonogram;
			// Nothing happens when no row is current or the row is not bound to a Phonogram.
			if (spot == null || readOnly)
				return;
			// A non-null result means the user accepted and the spot was stored. Refresh repaints
			// the rows from the edited spot object.
			if (PhonogramInput.CallTrailerProperties(component, spot, this) != null)
				spotsGrid.Refresh();
		}
	}
}
