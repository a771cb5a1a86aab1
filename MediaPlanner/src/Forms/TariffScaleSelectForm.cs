/*
 * Lists tariff scales in a grid through an ObjectListView that is sorted newest-first and filtered
 * by the network chosen in a combo box, whose first entry stands for all networks. Toolbar and
 * grid handlers create, edit, copy, delete, hide and mark default scales, set a scale's default
 * payment type and edit the schedule-to-scale mapping, all through the data accessor of the shared
 * component. The tariffScalesList field is replaced on each reload, and selection and lookups read
 * from it. After each reload the filter is reapplied and inactive scales are painted gray.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Solrovan.Controls;
using Solrovan.MP.Core;
using MediaPlanner.DataAccess;
using MediaPlanner.DataAccess.MSSQLAccess;
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;
using Solrovan.Sys;
using MediaPlanner.Utilities;

namespace MediaPlanner.Forms
{
	public partial class TariffScaleSelectForm : Form
	{
		/// <summary>
		/// Supplies the data accessor, permission checks and log writing used by every handler.
		/// </summary>
		readonly MediaPlannerControl component;
		/// <summary>
		/// Rebuilt from the database on each UpdateTariffScalesGrid; Find results index into this
		/// view, so they are only valid until the next reload.
		/// </summary>
		private JesseJohnston.ObjectListView<TariffScale> tariffScalesList;
		private readonly DataGridViewCellStyle notActiveTariffCellStyle = new DataGridViewCellStyle
		{
			BackColor = Color.LightGray,
			ForeColor = Color.Black,
			SelectionForeColor = Color.White,
			SelectionBackColor = Color.Gray,
		};
		
		public TariffScaleSelectForm(MediaPlannerControl component)
		{
			InitializeComponent();
			this.component = component;
			// Rebinding regenerates the grid rows and drops their styles, so the gray styling is
			// reapplied after every bind, including binds that UpdateFilter does not trigger.
			this.tariffScalesGrid.DataBindingComplete += (_, __) => ApplyDefaultCellStyle();
		}

		private void RateSheduleSelectForm_Load(object sender, EventArgs e)
		{
			List<Network> networks = component.DataAccessor.GetNetworks();

			// Id is left unset here; UpdateFilter and createButton_Click recognise the
			// all-networks entry by Id -1.
			var allNetworkItem = new Network { Name = "(" + Resources.Str_AllItems + ")" };
			networks.Insert (0, allNetworkItem);

			this.channelsComboBox.DataSource = networks;
			this.channelsComboBox.SelectedItem = allNetworkItem;
			// Must follow the SelectedItem assignment, because UpdateFilter casts SelectedItem and
			// reads its Id.
			UpdateTariffScalesGrid();
		}

		private void schedulesComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			UpdateFilter();
		}

		private void tariffScalesGrid_SelectionChanged(object sender, EventArgs e)
		{
			// Edit needs any selection; delete also needs the scale to be unused; making a scale
			// default also needs it to be active.
			editScaleToolStripButton.Enabled = tariffScalesGrid.SelectedRows.Count != 0;
			var selectedScale = GetSelectedTariffScale();
			removeScaleToolStripButton.Enabled = selectedScale != null && !component.DataAccessor.IsTariffScaleUsed(selectedScale);
			defaultScaleToolStripButton.Enabled = selectedScale != null && selectedScale.IsActive;
		}

		private void selectButton_Click(object sender, EventArgs e)
		{
			if (!this.component.CheckPermission(RIGHTS.CHANGE_TARIFF_SCALE, false)) return;

			TariffScale scale = GetSelectedTariffScale();
			if (scale == null)
				return;
			ShowTariffScaleForm(scale);
		}

		private void createButton_Click(object sender, EventArgs e)
		{
			if (!this.component.CheckPermission(RIGHTS.CHANGE_TARIFF_SCALE, false)) return;

			var network = (Network)channelsComboBox.SelectedItem;
			// With the all-networks entry selected, the create form opens without a preset
			// network.
			TariffScaleCreateForm createForm = network.Id != -1 ? new TariffScaleCreateForm(network, component) : new TariffScaleCreateForm(component);
			createForm.OnScaleWithNameExists += this.OnScaleWithNameExists;
			if (createForm.ShowDialog() == DialogResult.OK)
			{
				// The new scale is only built in memory here and handed to the edit form; nothing
				// is stored unless that form returns OK.
				TariffScale scale = new TariffScale(component.DataAccessor) { Name = createForm.SelectedName, Network = createForm.SelectedNetwork, BeginDate = createForm.SelectedBeginDate, EndDate = createForm.SelectedEndDate };
				ShowTariffScaleForm(scale);
			}

			createForm.Dispose();
		}

		private bool OnScaleWithNameExists(string scaleName)
		{
			// Name comparison ignores case via ToLower, so "Prime" and "PRIME" count as the same
			// name.
			var index = this.tariffScalesList.Find(x => x.Name.ToLower() == scaleName.ToLower());
			return index != -1;
		}

		private void ShowTariffScaleForm(TariffScale tariffScale)
		{
			// The edit form works on this same instance; on cancel, BeginDate is put back from
			// this value copy.
			DateTime oldBeginDate = tariffScale.BeginDate;
			using (TariffScaleForm persForm = new TariffScaleForm(tariffScale, component))
			{
				if (persForm.ShowDialog() == DialogResult.OK)
				{
					UpdateTariffScalesGrid();
					UpdateFilter();
				}
				else
				{
					tariffScale.BeginDate = oldBeginDate;
				}
			}
		}

		private void UpdateTariffScalesGrid()
		{
			this.tariffScalesList = new JesseJohnston.ObjectListView<TariffScale>(component.DataAccessor.GetTariffScales (true));
			// Newest scales come first, for example a scale beginning in March is listed above one
			// beginning in January.
			this.tariffScalesList.Sort = "BeginDate DESC";
			tariffScalesGrid.DataSource = tariffScalesList;
			UpdateFilter();
		}

		private void UpdateFilter()
		{
			var network = (Network)channelsComboBox.SelectedItem;
			// Matches by network name, not Id: selecting network "X" shows every scale whose
			// Network.Name equals "X".
			if (network.Id != -1)
				this.tariffScalesList.Filter = $"Network.Name == \"{network.Name}\"";
			else
				this.tariffScalesList.Filter = null;
			ApplyDefaultCellStyle();
		}

		private void ApplyDefaultCellStyle()
		{
			// Only inactive rows are restyled; active rows keep the grid default, which works
			// because rows are recreated on each rebind.
			foreach (var row in this.tariffScalesGrid.Rows.OfType<DataGridViewRow>())
			{
				var scale = row.DataBoundItem as TariffScale;
				if (scale != null && !scale.IsActive)
					row.DefaultCellStyle = notActiveTariffCellStyle;
			}
		}

		private void deleteButton_Click(object sender, EventArgs e)
		{
			if (!this.component.CheckPermission(RIGHTS.CHANGE_TARIFF_SCALE, false)) return;

			var scale = GetSelectedTariffScale();
			if (scale != null && !component.DataAccessor.IsTariffScaleUsed(scale))
			{
				if (MessageBox.Show(Resources.Str_TariffScaleRemoveConfirmation, Resources.Str_Confirmation,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The step-tariffing data goes before the scale itself; the log entry is then
					// built from the in-memory scale object, which stays readable after deletion.
					component.DataAccessor.DeleteStepTariffingScale(scale);
					component.DataAccessor.DeleteTariffScale(scale);
					UpdateTariffScalesGrid ();

					StringBuilder sb = new StringBuilder();
					sb.Append("@ Delete tariff scale ");
					sb.AppendFormat("@ Network={0}({1}), ", scale.Network.Id, scale.Network.Name);
					sb.AppendFormat("TariffScale={0}({1}), ", scale.Id, scale.Name);
					sb.AppendFormat("From={0}, ", scale.BeginDate.ToString());
					sb.AppendFormat("To={0}", scale.EndDate.ToString());
					component.WriteLog(sb.ToString(), Actions.ChangeTariffScale);
				}
			}
		}

		private TariffScale GetSelectedTariffScale()
		{
			// MultiSelect is off, so the first selected row is the only one.
			return tariffScalesGrid.SelectedRows.Count > 0 ? (TariffScale)tariffScalesGrid.SelectedRows[0].DataBoundItem : null;
		}

		private TariffScale GetDefaultTariffScale(int networkId)
		{
			// Returns the first scale flagged DefaultScale for the network, or null when there is
			// none.
			var index = this.tariffScalesList.Find(x => x.DefaultScale && x.Network.Id == networkId);
			if (index < 0)
				return null;

			return this.tariffScalesList[index];
		}

		private void tariffScalesGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Reuses the edit path, including its permission check; the clicked cell is ignored.
			this.selectButton_Click(null, null);
		}

		private void defaultScaleToolStripButton_Click(object sender, EventArgs e)
		{
			var scale = GetSelectedTariffScale();
			if (scale == null)
				return;

			if (scale.DefaultScale)
				return;

			// The previous default is cleared and saved first, so this handler leaves at most one
			// default scale per network.
			var defScale = GetDefaultTariffScale(scale.Network.Id);
			if (defScale != null)
			{
				defScale.DefaultScale = false;
				this.component.DataAccessor.UpdateTariffScale(defScale);
			}

			scale.DefaultScale = true;
			this.component.DataAccessor.UpdateTariffScale(scale);
			UpdateTariffScalesGrid();
			UpdateFilter();

			StringBuilder sb = new StringBuilder();
			sb.Append("@ Set tariff scale as Default");
			sb.AppendFormat("@ Network={0}({1}), ", scale.Network.Id, scale.Network.Name);
			sb.AppendFormat("TariffScale={0}({1}), ", scale.Id, scale.Name);
			sb.AppendFormat("From={0}, ", scale.BeginDate.ToString());
			sb.AppendFormat("To={0}", scale.EndDate.ToString());
			component.WriteLog(sb.ToString(), Actions.ChangeTariffScale);
		}

		private void mappingScheduleStripButton_Click(object sender, EventArgs e)
		{
			// Schedule names keyed by Id serve as the left side of the map; each entry's choices
			// are the non-hidden scales whose network lists that schedule.
			var schedules_name_map = component.DataAccessor.GetSchedules()
				.ToDictionary(x => x.Id, x => x.Name);
			
			var tariff_scales = component.DataAccessor.GetTariffScales(false);
			tariff_scales.RemoveAll(x => x.Hidden);

			// Existing mappings keep their stored Id and current scale.
			var map_entities = new List<MapEntitiesForm.MapEntity>(component.DataAccessor.GetScheduleTariffScale().Select(x => 
				new MapEntitiesForm.MapEntity(schedules_name_map,
					tariff_scales.Where(y => y.Network.GetSchedulesList(component.DataAccessor).Any(z => z.Id == x.ScheduleId)).ToDictionary(q => q.Id, q => q.Name),
					x.Id, x.ScheduleId, x.TariffScaleId)));

			// Schedules without a stored mapping are added with Id 0 and no scale, so every
			// schedule appears in the map form.
			var unmapped_schedules = schedules_name_map.Keys
				.Where(x => map_entities.All(y => y.LeftId != x))
				.Select(x => new MapEntitiesForm.MapEntity(schedules_name_map,
					tariff_scales.Where(y => y.Network.GetSchedulesList(component.DataAccessor).Any(z => z.Id == x)).ToDictionary(q => q.Id, q => q.Name),
					0, x));
			map_entities.AddRange(unmapped_schedules);

			// Ids of inactive scales go to the map form separately from the candidate lists.
			var unactive_tariffs = tariff_scales.Where(x => !x.IsActive).Select(x => x.Id).ToList();

			var mapForm = new MapEntitiesForm((List<Network>)channelsComboBox.DataSource,
				Resources.ScheduleTariffScalesMapForm_Title,
				Resources.ScheduleTariffScalesMapForm_LeftColunm,
				Resources.ScheduleTariffScalesMapForm_RightColunm,
				Resources.ScheduleTariffScalesMapForm_SelectFromTitle,
				map_entities, unactive_tariffs, false);

			if (mapForm.ShowDialog(this) != DialogResult.OK)
				return;

			var result_map_entities = mapForm.MapEntities;
			// The result is split into three sets: stored entries whose scale was cleared are
			// deleted, new entries that got a scale are added, and stored entries marked Changed
			// that still have a scale are updated. New entries left without a scale are ignored.
			var remove_list = result_map_entities
				.Where(x => x.Id > 0 && x.RightId is null)
				.Select(x => new ScheduleTariffScale() {Id = x.Id, ScheduleId = x.LeftId, TariffScaleId = x.RightId.GetValueOrDefault()})
				.ToList();
			remove_list.ForEach(component.DataAccessor.DeleteScheduleTariffScale);

			var add_list = result_map_entities.Where(x => x.Id <= 0 && x.RightId != null)
				.Select(x => new ScheduleTariffScale() {Id = 0, ScheduleId = x.LeftId, TariffScaleId = x.RightId.Value})
				.ToList();
			add_list.ForEach(x => component.DataAccessor.AddScheduleTariffScale(x));

			var edit_list = result_map_entities.Where(x => x.Id > 0 && x.Changed && x.RightId != null)
				.Select(x => new ScheduleTariffScale() {Id = x.Id, ScheduleId = x.LeftId, TariffScaleId = x.RightId.Value})
				.ToList();
			edit_list.ForEach(x => component.DataAccessor.UpdateScheduleTariffScale(x));

			// Schedule names are refreshed before the grid reload so the rebuilt rows show the new
			// mapping.
			TariffScale.UpdateScheduleNames();
			this.UpdateTariffScalesGrid();
		}

		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			var scale = GetSelectedTariffScale();
			if (scale == null)
				return;
			// The copy dialog starts with the source scale's network, name and dates.
			TariffScaleCreateForm createForm = new TariffScaleCreateForm(scale.Network, component, scale.Name, scale.BeginDate, scale.EndDate);
			createForm.Text = Resources.Str_DialogTitleCopyTariffScale;
			createForm.OnScaleWithNameExists += this.OnScaleWithNameExists;
			if (createForm.ShowDialog() == DialogResult.OK)
			{
				// The copy itself is done by the data accessor from the source scale and the
				// chosen values.
				component.DataAccessor.CopyTariffScaleFast(scale, createForm.SelectedName, createForm.SelectedNetwork, createForm.SelectedBeginDate, createForm.SelectedEndDate);
			}
			else
				return;

			createForm.Dispose();
			UpdateTariffScalesGrid();
			UpdateFilter();
		}

		private void SelectDefaultPaymentTypeToolStripButton_Click(object sender, EventArgs e)
		{
			var ts = GetSelectedTariffScale();
			if (ts == null)
				return;

			var payment_types = component.DataAccessor.GetPaymentTypes()
				.OrderBy(x => x.Name).ToList();
			
			// Keys are positions in the name-sorted list, not payment type Ids; for example,
			// sorted [A (Id 7), B (Id 1)] gives keys 0 and 1.
			var payment_types_list = payment_types
				.Select((x, i) => new KeyValuePair<int, string>(i, x.Name))
				.ToList();
			
			int? selected_index = null;
			// Preselects the scale's current default payment type, or Id 1 when it is not found;
			// with neither present, nothing is preselected.
			var ss = payment_types.FirstOrDefault(x => x.Id == ts.DefaultPaymentTypeId) 
			         ?? payment_types.FirstOrDefault(x => x.Id == 1);
			if (ss != null)
				selected_index = payment_types.IndexOf(ss);

			var selectForm = new SelectStringItemForm (payment_types_list, selected_index, Resources.Str_SelectDefaultPaymentTypeTitle);
			if (selectForm.ShowDialog (this) != DialogResult.OK)
				return;

			// Maps the chosen position back to an Id, so key 1 in the example gives Id 1; with no
			// selection, Id 1 is stored.
			var payment_id = selectForm.SelectedItemId.HasValue ? payment_types[selectForm.SelectedItemId.Value].Id : 1;

			component.DataAccessor.SetDefaultPaymentType(ts.Id, payment_id);
			ts.DefaultPaymentTypeId = payment_id;
		}

		private void HideTariffScaleToolStripButton_Click(object sender, EventArgs e)
		{
			var ts = GetSelectedTariffScale();
			if (ts == null)
				return;

			// Toggles the flag and saves it; Refresh only repaints, so the HiddenScale column
			// reads the new value from the same bound object without a reload.
			ts.Hidden = !ts.Hidden;
			
			component.DataAccessor.UpdateTariffScale(ts);
			this.tariffScalesGrid.Refresh();
		}
	}
}
