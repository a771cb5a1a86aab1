namespace MediaPlanner.Forms
{
	partial class TariffScaleSelectForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.DataGridView tariffScalesGrid;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.ComboBox channelsComboBox;
		private System.Windows.Forms.Label scheduleLabel;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton newScaleToolStripButton;
		private System.Windows.Forms.ToolStripButton editScaleToolStripButton;
		private System.Windows.Forms.ToolStripButton removeScaleToolStripButton;
		private System.Windows.Forms.ToolStripButton defaultScaleToolStripButton;
		private GridContextMenu tariffScaleContextMenu;
		private System.Windows.Forms.ToolStripButton mappingScheduleStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripMenuItem SetDefaultPaymentTypeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem GetDefaultPaymentTypeToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton SelectDefaultPaymentTypeToolStripButton;
		private System.Windows.Forms.ToolStripButton HideTariffScaleToolStripButton;
		private System.Windows.Forms.DataGridViewTextBoxColumn tariffScaleIdColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn maxDiscountPercentColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn exchangeRateColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn beginDateColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn endDateColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn tariffScaleTypeColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn scheduleColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn defaultScaleColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn inUseColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ScheduleMapColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn HiddenScale;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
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
			this.components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(TariffScaleSelectForm));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.newScaleToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.editScaleToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.removeScaleToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.defaultScaleToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mappingScheduleStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.SelectDefaultPaymentTypeToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.HideTariffScaleToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.cancelButton = new System.Windows.Forms.Button();
			this.channelsComboBox = new System.Windows.Forms.ComboBox();
			this.scheduleLabel = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.tariffScalesGrid = new System.Windows.Forms.DataGridView();
			this.tariffScaleIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.maxDiscountPercentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.exchangeRateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.beginDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.endDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tariffScaleTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.scheduleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.defaultScaleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.inUseColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ScheduleMapColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.HiddenScale = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tariffScaleContextMenu = new MediaPlanner.Forms.GridContextMenu();
			this.GetDefaultPaymentTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SetDefaultPaymentTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tariffScalesGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newScaleToolStripButton,
            this.editScaleToolStripButton,
            this.toolStripButton1,
            this.removeScaleToolStripButton,
            this.defaultScaleToolStripButton,
            this.toolStripSeparator2,
            this.mappingScheduleStripButton,
            this.toolStripSeparator1,
            this.SelectDefaultPaymentTypeToolStripButton,
            this.HideTariffScaleToolStripButton});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			// 
			// newScaleToolStripButton
			// 
			this.newScaleToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.newScaleToolStripButton.Image = global::MediaPlanner.Properties.Resources.add_mp;
			resources.ApplyResources(this.newScaleToolStripButton, "newScaleToolStripButton");
			this.newScaleToolStripButton.Name = "newScaleToolStripButton";
			this.newScaleToolStripButton.Click += new System.EventHandler(this.createButton_Click);
			// 
			// editScaleToolStripButton
			// 
			this.editScaleToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.editScaleToolStripButton.Image = global::MediaPlanner.Properties.Resources.edit_mp;
			resources.ApplyResources(this.editScaleToolStripButton, "editScaleToolStripButton");
			this.editScaleToolStripButton.Name = "editScaleToolStripButton";
			this.editScaleToolStripButton.Click += new System.EventHandler(this.selectButton_Click);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = global::MediaPlanner.Properties.Resources.copy_mp;
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// removeScaleToolStripButton
			// 
			this.removeScaleToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.removeScaleToolStripButton.Image = global::MediaPlanner.Properties.Resources.delete_mp;
			resources.ApplyResources(this.removeScaleToolStripButton, "removeScaleToolStripButton");
			this.removeScaleToolStripButton.Name = "removeScaleToolStripButton";
			this.removeScaleToolStripButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// defaultScaleToolStripButton
			// 
			this.defaultScaleToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.defaultScaleToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.defaultScaleToolStripButton.Image = global::MediaPlanner.Properties.Resources.mediaplan_spots;
			this.defaultScaleToolStripButton.Name = "defaultScaleToolStripButton";
			resources.ApplyResources(this.defaultScaleToolStripButton, "defaultScaleToolStripButton");
			this.defaultScaleToolStripButton.Click += new System.EventHandler(this.defaultScaleToolStripButton_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// mappingScheduleStripButton
			// 
			this.mappingScheduleStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mappingScheduleStripButton.Image = global::MediaPlanner.Properties.Resources.mp_def_tariff;
			resources.ApplyResources(this.mappingScheduleStripButton, "mappingScheduleStripButton");
			this.mappingScheduleStripButton.Name = "mappingScheduleStripButton";
			this.mappingScheduleStripButton.Click += new System.EventHandler(this.mappingScheduleStripButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// SelectDefaultPaymentTypeToolStripButton
			// 
			this.SelectDefaultPaymentTypeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SelectDefaultPaymentTypeToolStripButton.Image = global::MediaPlanner.Properties.Resources._16x16tariff;
			this.SelectDefaultPaymentTypeToolStripButton.Name = "SelectDefaultPaymentTypeToolStripButton";
			resources.ApplyResources(this.SelectDefaultPaymentTypeToolStripButton, "SelectDefaultPaymentTypeToolStripButton");
			this.SelectDefaultPaymentTypeToolStripButton.Click += new System.EventHandler(this.SelectDefaultPaymentTypeToolStripButton_Click);
			// 
			// HideTariffScaleToolStripButton
			// 
			this.HideTariffScaleToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.HideTariffScaleToolStripButton, "HideTariffScaleToolStripButton");
			this.HideTariffScaleToolStripButton.Name = "HideTariffScaleToolStripButton";
			this.HideTariffScaleToolStripButton.Click += new System.EventHandler(this.HideTariffScaleToolStripButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// channelsComboBox
			// 
			resources.ApplyResources(this.channelsComboBox, "channelsComboBox");
			this.channelsComboBox.DisplayMember = "Name";
			this.channelsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.channelsComboBox.FormattingEnabled = true;
			this.channelsComboBox.Name = "channelsComboBox";
			this.channelsComboBox.ValueMember = "Id";
			this.channelsComboBox.SelectionChangeCommitted += new System.EventHandler(this.schedulesComboBox_SelectionChangeCommitted);
			// 
			// scheduleLabel
			// 
			resources.ApplyResources(this.scheduleLabel, "scheduleLabel");
			this.scheduleLabel.Name = "scheduleLabel";
			// 
			// tariffScalesGrid
			// 
			this.tariffScalesGrid.AllowUserToAddRows = false;
			this.tariffScalesGrid.AllowUserToDeleteRows = false;
			resources.ApplyResources(this.tariffScalesGrid, "tariffScalesGrid");
			this.tariffScalesGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.tariffScalesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tariffScalesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.tariffScaleIdColumn,
            this.nameColumn,
            this.maxDiscountPercentColumn,
            this.exchangeRateColumn,
            this.beginDateColumn,
            this.endDateColumn,
            this.tariffScaleTypeColumn,
            this.scheduleColumn,
            this.defaultScaleColumn,
            this.inUseColumn,
            this.ScheduleMapColumn,
            this.HiddenScale});
			this.tariffScalesGrid.ContextMenuStrip = this.tariffScaleContextMenu;
			this.tariffScalesGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.tariffScalesGrid.MultiSelect = false;
			this.tariffScalesGrid.Name = "tariffScalesGrid";
			this.tariffScalesGrid.ReadOnly = true;
			this.tariffScalesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.tariffScalesGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tariffScalesGrid_CellDoubleClick);
			this.tariffScalesGrid.SelectionChanged += new System.EventHandler(this.tariffScalesGrid_SelectionChanged);
			// 
			// tariffScaleIdColumn
			// 
			this.tariffScaleIdColumn.DataPropertyName = "Id";
			resources.ApplyResources(this.tariffScaleIdColumn, "tariffScaleIdColumn");
			this.tariffScaleIdColumn.Name = "tariffScaleIdColumn";
			this.tariffScaleIdColumn.ReadOnly = true;
			// 
			// nameColumn
			// 
			this.nameColumn.DataPropertyName = "Name";
			this.nameColumn.FillWeight = 24.34747F;
			resources.ApplyResources(this.nameColumn, "nameColumn");
			this.nameColumn.Name = "nameColumn";
			this.nameColumn.ReadOnly = true;
			// 
			// maxDiscountPercentColumn
			// 
			this.maxDiscountPercentColumn.DataPropertyName = "MaxDiscountPercent";
			resources.ApplyResources(this.maxDiscountPercentColumn, "maxDiscountPercentColumn");
			this.maxDiscountPercentColumn.Name = "maxDiscountPercentColumn";
			this.maxDiscountPercentColumn.ReadOnly = true;
			// 
			// exchangeRateColumn
			// 
			this.exchangeRateColumn.DataPropertyName = "ExchangeRate";
			resources.ApplyResources(this.exchangeRateColumn, "exchangeRateColumn");
			this.exchangeRateColumn.Name = "exchangeRateColumn";
			this.exchangeRateColumn.ReadOnly = true;
			// 
			// beginDateColumn
			// 
			this.beginDateColumn.DataPropertyName = "BeginDate";
			this.beginDateColumn.FillWeight = 24.34747F;
			resources.ApplyResources(this.beginDateColumn, "beginDateColumn");
			this.beginDateColumn.Name = "beginDateColumn";
			this.beginDateColumn.ReadOnly = true;
			this.beginDateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// endDateColumn
			// 
			this.endDateColumn.DataPropertyName = "EndDate";
			this.endDateColumn.FillWeight = 24.34747F;
			resources.ApplyResources(this.endDateColumn, "endDateColumn");
			this.endDateColumn.Name = "endDateColumn";
			this.endDateColumn.ReadOnly = true;
			// 
			// tariffScaleTypeColumn
			// 
			this.tariffScaleTypeColumn.DataPropertyName = "Type";
			resources.ApplyResources(this.tariffScaleTypeColumn, "tariffScaleTypeColumn");
			this.tariffScaleTypeColumn.Name = "tariffScaleTypeColumn";
			this.tariffScaleTypeColumn.ReadOnly = true;
			this.tariffScaleTypeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// scheduleColumn
			// 
			this.scheduleColumn.DataPropertyName = "Network";
			this.scheduleColumn.FillWeight = 24.34747F;
			resources.ApplyResources(this.scheduleColumn, "scheduleColumn");
			this.scheduleColumn.Name = "scheduleColumn";
			this.scheduleColumn.ReadOnly = true;
			this.scheduleColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// defaultScaleColumn
			// 
			this.defaultScaleColumn.DataPropertyName = "DefaultScaleUsed";
			this.defaultScaleColumn.FillWeight = 24.34747F;
			resources.ApplyResources(this.defaultScaleColumn, "defaultScaleColumn");
			this.defaultScaleColumn.Name = "defaultScaleColumn";
			this.defaultScaleColumn.ReadOnly = true;
			// 
			// inUseColumn
			// 
			this.inUseColumn.DataPropertyName = "InUseString";
			this.inUseColumn.FillWeight = 20.20155F;
			resources.ApplyResources(this.inUseColumn, "inUseColumn");
			this.inUseColumn.Name = "inUseColumn";
			this.inUseColumn.ReadOnly = true;
			// 
			// ScheduleMapColumn
			// 
			this.ScheduleMapColumn.DataPropertyName = "DefaultSchedule";
			this.ScheduleMapColumn.FillWeight = 28.50191F;
			resources.ApplyResources(this.ScheduleMapColumn, "ScheduleMapColumn");
			this.ScheduleMapColumn.Name = "ScheduleMapColumn";
			this.ScheduleMapColumn.ReadOnly = true;
			// 
			// HiddenScale
			// 
			this.HiddenScale.DataPropertyName = "HiddenScale";
			this.HiddenScale.FillWeight = 19.25885F;
			resources.ApplyResources(this.HiddenScale, "HiddenScale");
			this.HiddenScale.Name = "HiddenScale";
			this.HiddenScale.ReadOnly = true;
			this.HiddenScale.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// tariffScaleContextMenu
			// 
			this.tariffScaleContextMenu.Name = "tariffScaleContextMenu";
			resources.ApplyResources(this.tariffScaleContextMenu, "tariffScaleContextMenu");
			this.tariffScaleContextMenu.ToolStrip = this.toolStrip1;
			// 
			// GetDefaultPaymentTypeToolStripMenuItem
			// 
			this.GetDefaultPaymentTypeToolStripMenuItem.Image = global::MediaPlanner.Properties.Resources._16x16tariff;
			this.GetDefaultPaymentTypeToolStripMenuItem.Name = "GetDefaultPaymentTypeToolStripMenuItem";
			resources.ApplyResources(this.GetDefaultPaymentTypeToolStripMenuItem, "GetDefaultPaymentTypeToolStripMenuItem");
			this.GetDefaultPaymentTypeToolStripMenuItem.Tag = "Get default payment type...";
			// 
			// SetDefaultPaymentTypeToolStripMenuItem
			// 
			this.SetDefaultPaymentTypeToolStripMenuItem.Image = global::MediaPlanner.Properties.Resources._16x16tariff;
			this.SetDefaultPaymentTypeToolStripMenuItem.Name = "SetDefaultPaymentTypeToolStripMenuItem";
			resources.ApplyResources(this.SetDefaultPaymentTypeToolStripMenuItem, "SetDefaultPaymentTypeToolStripMenuItem");
			this.SetDefaultPaymentTypeToolStripMenuItem.Tag = "Set default payment type...";
			// 
			// TariffScaleSelectForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.scheduleLabel);
			this.Controls.Add(this.channelsComboBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.tariffScalesGrid);
			this.Name = "TariffScaleSelectForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.RateSheduleSelectForm_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tariffScalesGrid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
