using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;
using MediaPlanner.StepTariffingGrid;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// A price list's prices of one kind of spot, on its tab of the price-list form: what the
	/// price is for (a second, a show, a show by duration step), the base costs by time of day
	/// (added and removed with the buttons, edited in the grid), and the duration steps (the step
	/// scale's context menu; edges are dragged). Nothing is stored before the form saves.
	/// </summary>
	public class TarificationControl : UserControl, ITariffication
	{
		private readonly ITariffScale tariffScale;
		private readonly SpotShowType showType;
		private readonly BindingList<BaseCost> baseCosts;
		private readonly ComboBox tarificationTypeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
		private readonly DataGridView baseCostsGrid = new DataGridView
		{
			Dock = DockStyle.Top,
			Height = 110,
			AutoGenerateColumns = false,
			AllowUserToAddRows = false,
			AllowUserToDeleteRows = false,
			AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
			SelectionMode = DataGridViewSelectionMode.FullRowSelect,
			MultiSelect = false
		};
		private readonly StepScale stepScale = new StepScale { Dock = DockStyle.Fill, BackColor = System.Drawing.Color.White };

		public TarificationControl(MediaPlannerControl component, ITariffScale tariffScale, SpotShowType showType, List<BaseCost> tariffScaleBaseCosts)
		{
			this.tariffScale = tariffScale;
			this.showType = showType;
			List<BaseCost> costs = tariffScaleBaseCosts.Where(c => c.ShowType.Id == showType.Id).ToList();
			baseCosts = new BindingList<BaseCost>(costs);
			tarificationTypeComboBox.Items.AddRange(new object[] { Resources.Str_TarificationType_PerSecond, Resources.Str_TarificationType_PerShow, Resources.Str_TarificationType_PerStep });
			tarificationTypeComboBox.SelectedIndex = costs.Count == 0 ? 0 : (int)costs[0].TarificationType;
			tarificationTypeComboBox.SelectedIndexChanged += (s, e) => stepScale.Enabled = TarificationType == TarificationType.PerStep;
			stepScale.Enabled = TarificationType == TarificationType.PerStep;
			stepScale.Initialize(tariffScale.TariffScale.Id, tariffScale.TariffScale.IsNew() ? new List<StepTariffingItem>() :
				component.DataAccessor.GetStepTariffingItems(tariffScale.TariffScale, showType.Id));

			baseCostsGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "BeginTime", DataPropertyName = "BeginTime", HeaderText = "From", DefaultCellStyle = { Format = @"hh\:mm" } });
			baseCostsGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "EndTime", DataPropertyName = "EndTime", HeaderText = "To", DefaultCellStyle = { Format = @"hh\:mm" } });
			baseCostsGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Cost", DataPropertyName = "Cost", HeaderText = "Cost" });
			baseCostsGrid.DataSource = baseCosts;

			FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
			top.Controls.Add(tarificationTypeComboBox);
			top.Controls.Add(new Button { Name = "addCostButton", Text = "Add time", AutoSize = true });
			top.Controls.Add(new Button { Name = "removeCostButton", Text = "Remove time", AutoSize = true });
			top.Controls["addCostButton"].Click += (s, e) => AddBaseCost();
			top.Controls["removeCostButton"].Click += (s, e) => RemoveBaseCost();
			Controls.Add(stepScale);
			Controls.Add(baseCostsGrid);
			Controls.Add(top);
		}

		private TarificationType TarificationType
		{
			get { return (TarificationType)tarificationTypeComboBox.SelectedIndex; }
		}

		/// <summary>
		/// A range from the end of the last one to the end of the day, at the last one's cost.
		/// </summary>
		private void AddBaseCost()
		{
			BaseCost last = baseCosts.LastOrDefault();
			baseCosts.Add(new BaseCost { ShowType = showType, BeginTime = last == null ? TimeSpan.Zero : last.EndTime, Cost = last == null ? 0m : last.Cost });
		}

		private void RemoveBaseCost()
		{
			if (baseCostsGrid.CurrentRow != null)
				baseCosts.RemoveAt(baseCostsGrid.CurrentRow.Index);
		}

		public void Save(TariffScale tariffScale)
		{
			baseCostsGrid.EndEdit();
			foreach (BaseCost cost in baseCosts)
				cost.TarificationType = TarificationType;
			this.tariffScale.Component.DataAccessor.SetTariffication(tariffScale, showType, baseCosts, stepScale.GetStepTariffingItems());
		}

		public void Update(TariffScale tariffScale)
		{
			Save(tariffScale);
		}

		public void Remove()
		{
			TariffScale scale = tariffScale.TariffScale;
			tariffScale.Component.DataAccessor.SetTariffication(scale, showType, new List<BaseCost>(), new List<StepTariffingItem>());
		}
	}
}
