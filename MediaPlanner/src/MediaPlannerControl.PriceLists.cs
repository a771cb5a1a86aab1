using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MediaPlanner.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;
using MediaPlanner.Utilities;

namespace MediaPlanner
{
	/// <summary>
	/// Price lists, managers, the planner's settings and the small dialogs, from the toolbar's
	/// "Settings" menu.
	/// </summary>
	public partial class MediaPlannerControl
	{
		private void AddPriceListCommands()
		{
			ToolStripDropDownButton settings = new ToolStripDropDownButton("Settings") { Name = "settingsMenu" };
			settings.DropDownItems.Add("Price lists...", Resources._16x16tariff, (s, e) => ShowPriceLists());
			settings.DropDownItems.Add("Managers...", Resources.group_management, (s, e) => ShowManagers());
			settings.DropDownItems.Add("Managers of the media plan...", Resources.edit_c, (s, e) => EditMediaPlanManagers());
			settings.DropDownItems.Add(new ToolStripSeparator());
			settings.DropDownItems.Add("Planner settings...", null, (s, e) => ShowSettings());
			settings.DropDownItems.Add("Impossible conflicts...", null, (s, e) => ShowVisibleConflicts());
			settings.DropDownItems.Add(Resources.Str_VG_ColumnSort + "...", null, (s, e) => SortMediaPlanColumns());
			settings.DropDownItems.Add(new ToolStripSeparator());
			settings.DropDownItems.Add("New report template...", null, (s, e) => NameReportTemplate(true));
			settings.DropDownItems.Add("Rename report template...", null, (s, e) => NameReportTemplate(false));
			toolStrip.Items.Add(settings);
			// The settings are read once the plugin is configured, before it is shown.
			ParentChanged += (s, e) => ApplyMediaPlanColumnsOrder();
		}

		private void ShowPriceLists()
		{
			using (TariffScaleSelectForm form = new TariffScaleSelectForm(this))
				form.ShowDialog(this);
		}

		private void ShowManagers()
		{
			using (ManagersForm form = new ManagersForm(this))
				form.ShowDialog(this);
		}

		/// <summary>
		/// The managers of the selected plan: those ticked become its owners; none is refused.
		/// </summary>
		private void EditMediaPlanManagers()
		{
			MediaPlan mediaPlan = Selected<MediaPlan>(mediaPlansGrid);
			if (mediaPlan == null || !CheckPermission(Rights.ObjectsToAllEditPermission, true))
				return;
			using (ManagersEditor form = new ManagersEditor())
			{
				foreach (User user in DataAccessor.GetUsers())
					form.LBox.Items.Add(user, mediaPlan.ContainsOwner(user.Id));
				if (form.ShowDialog(this) != DialogResult.OK)
					return;
				List<int> owners = form.LBox.CheckedItems.Cast<User>().Select(u => u.Id).ToList();
				if (owners.Count == 0)
				{
					MessageBox.Show(this, Resources.Str_EmptyResponsableManagersList, Resources.Str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				DataAccessor.SetMediaPlanOwners(mediaPlan, owners);
				WriteLog(string.Format("@ Change media plan managers @ MediaPlan={0}({1}), Managers={2}", mediaPlan.Id, mediaPlan.Name, string.Join(",", owners)),
					Actions.CHANGE_MANAGER);
			}
			RefreshAll();
		}

		private void ShowSettings()
		{
			using (MediaplanSettings form = new MediaplanSettings(this))
				form.ShowDialog(this);
		}

		private void ShowVisibleConflicts()
		{
			using (VisibleConflicts form = new VisibleConflicts(this))
				form.ShowDialog(this);
		}

		/// <summary>
		/// Orders the columns of the media plans' list; the order is a setting.
		/// </summary>
		private void SortMediaPlanColumns()
		{
			List<DataGridViewColumn> columns = mediaPlansGrid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList();
			using (ItemSorterForm form = new ItemSorterForm(columns.Select(c => c.HeaderText).ToList()) { Text = Resources.Str_VG_ColumnSort })
			{
				if (form.ShowDialog(this) != DialogResult.OK)
					return;
				Settings.MediaPlanColumnsOrder = form.GetSortedItems().Select(header => columns.First(c => c.HeaderText == header).DataPropertyName).ToList();
			}
			Settings.Save(DataAccessor, SettingsNode);
			WriteLog("@ Media plans columns order was changed", Actions.MediaPlannerSettings);
			ApplyMediaPlanColumnsOrder();
			RefreshAll();
		}

		/// <summary>
		/// Names a report template anew: a copy of the template chosen under a new name, or the
		/// template chosen renamed. The name must be another template's in no case.
		/// </summary>
		private void NameReportTemplate(bool copy)
		{
			BindingList<ReportTemplate> templates = new BindingList<ReportTemplate>(DataAccessor.GetReportTemplates());
			ReportTemplate template;
			using (SelectStringItemForm select = new SelectStringItemForm(templates.Select(t => new KeyValuePair<int, string>(t.Id, t.Name)).ToList(), null, "Report templates"))
			{
				if (select.ShowDialog(this) != DialogResult.OK || select.SelectedItemId == null)
					return;
				template = templates.First(t => t.Id == select.SelectedItemId);
			}
			using (ReportEditor editor = copy ? new ReportEditor(templates) : new ReportEditor(template.Name, templates))
			{
				if (editor.ShowDialog(this) != DialogResult.OK)
					return;
				string name = editor.ReportName.Trim();
				if (copy)
					DataAccessor.CopyReportTemplate(template, name);
				else
					DataAccessor.RenameReportTemplate(template, name);
				WriteLog(string.Format("@ {0} report template @ Template={1}({2}), Name={3}", copy ? "Copy" : "Rename", template.Id, template.Name, name), Actions.Edit);
			}
		}

		/// <summary>
		/// Puts the columns in the order of the settings (those it does not name last), by adding
		/// them again: Mono's grid does not move a column for its DisplayIndex.
		/// </summary>
		private void ApplyMediaPlanColumnsOrder()
		{
			List<string> order = Settings.MediaPlanColumnsOrder;
			DataGridViewColumn[] columns = mediaPlansGrid.Columns.Cast<DataGridViewColumn>()
				.OrderBy(c => order.Contains(c.DataPropertyName) ? order.IndexOf(c.DataPropertyName) : order.Count).ToArray();
			mediaPlansGrid.Columns.Clear();
			mediaPlansGrid.Columns.AddRange(columns);
		}
	}
}
