using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// Maps each item of the left side (such as a schedule) to at most one of its choices on the
	/// right (such as the price lists of its network); an empty choice unmaps it. Inactive
	/// choices are shown grey.
	/// </summary>
	public class MapEntitiesForm : Form
	{
		/// <summary>
		/// One left item, its choices, and the one it is mapped to; Id 0 (or less) is a mapping
		/// not stored yet. Changed tells that the choice was changed.
		/// </summary>
		public class MapEntity
		{
			public MapEntity(Dictionary<int, string> leftNames, Dictionary<int, string> rightNames, int id, int leftId, int? rightId = null)
			{
				LeftNames = leftNames;
				RightNames = rightNames;
				Id = id;
				LeftId = leftId;
				RightId = rightId;
			}

			public Dictionary<int, string> LeftNames { get; private set; }
			public Dictionary<int, string> RightNames { get; private set; }
			public int Id { get; private set; }
			public int LeftId { get; private set; }
			public int? RightId { get; set; }
			public bool Changed { get; set; }
		}

		private readonly List<int> inactiveRightIds;
		private readonly DataGridView mapGrid;

		public MapEntitiesForm(List<Network> networks, string title, string leftTitle, string rightTitle, string selectFromTitle,
			List<MapEntity> mapEntities, List<int> inactiveRightIds, bool readOnly)
		{
			MapEntities = mapEntities;
			this.inactiveRightIds = inactiveRightIds;
			TableLayoutPanel table = DialogLayout.Begin(this, title, new Size(520, 360), OkButton_Click);
			DialogLayout.Add(table, null, new Label { Text = selectFromTitle, AutoSize = true });
			mapGrid = DialogLayout.Add(table, null, new DataGridView
			{
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				RowHeadersVisible = false,
				ReadOnly = readOnly,
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
				EditMode = DataGridViewEditMode.EditOnEnter
			});
			mapGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = leftTitle, ReadOnly = true });
			mapGrid.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = rightTitle, FlatStyle = FlatStyle.Flat });
			foreach (MapEntity entity in mapEntities.OrderBy(m => m.LeftNames[m.LeftId]))
			{
				DataGridViewRow row = new DataGridViewRow { Tag = entity };
				row.CreateCells(mapGrid);
				row.Cells[0].Value = entity.LeftNames[entity.LeftId];
				DataGridViewComboBoxCell choice = (DataGridViewComboBoxCell)row.Cells[1];
				choice.Items.Add(string.Empty);
				choice.Items.AddRange(entity.RightNames.Values.ToArray());
				choice.Value = entity.RightId.HasValue ? entity.RightNames[entity.RightId.Value] : string.Empty;
				mapGrid.Rows.Add(row);
				ShowActivity(row);
			}
			mapGrid.CellValueChanged += (s, e) => ShowActivity(mapGrid.Rows[e.RowIndex]);
		}

		/// <summary>The entities, with the choices made on OK.</summary>
		public List<MapEntity> MapEntities { get; private set; }

		private int? ChosenId(DataGridViewRow row)
		{
			MapEntity entity = (MapEntity)row.Tag;
			string name = row.Cells[1].Value as string;
			return entity.RightNames.Where(n => n.Value == name).Select(n => (int?)n.Key).FirstOrDefault();
		}

		private void ShowActivity(DataGridViewRow row)
		{
			int? id = ChosenId(row);
			row.DefaultCellStyle.BackColor = id.HasValue && inactiveRightIds.Contains(id.Value) ? Color.LightGray : Color.Empty;
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			mapGrid.EndEdit();
			foreach (DataGridViewRow row in mapGrid.Rows)
			{
				MapEntity entity = (MapEntity)row.Tag;
				int? chosen = ChosenId(row);
				if (chosen != entity.RightId)
				{
					entity.RightId = chosen;
					entity.Changed = true;
				}
			}
			DialogResult = DialogResult.OK;
		}
	}
}
