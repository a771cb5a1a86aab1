namespace RouterManualControl
{
    partial class MacrosSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MacrosSettings));
            this.CancelBtn = new System.Windows.Forms.Button();
            this.MacrosGridView = new System.Windows.Forms.DataGridView();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemStateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MacrosContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RemoveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.AddMarcosToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.EditMacrosToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.RemoveMacrosToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CopyMacrosToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.MacrosGridView)).BeginInit();
            this.MacrosContextMenuStrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // MacrosGridView
            // 
            this.MacrosGridView.AllowUserToAddRows = false;
            this.MacrosGridView.AllowUserToDeleteRows = false;
            this.MacrosGridView.AllowUserToResizeColumns = false;
            this.MacrosGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.MacrosGridView, "MacrosGridView");
            this.MacrosGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.MacrosGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.UserName,
            this.ItemStateColumn});
            this.MacrosGridView.ContextMenuStrip = this.MacrosContextMenuStrip;
            this.MacrosGridView.Name = "MacrosGridView";
            this.MacrosGridView.ReadOnly = true;
            this.MacrosGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MacrosGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnCellFormating);
            this.MacrosGridView.SelectionChanged += new System.EventHandler(this.OnSelectionChanged);
            this.MacrosGridView.DoubleClick += new System.EventHandler(this.OnDoubleClick);
            this.MacrosGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            resources.ApplyResources(this.Id, "Id");
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            // 
            // UserName
            // 
            this.UserName.DataPropertyName = "UserName";
            resources.ApplyResources(this.UserName, "UserName");
            this.UserName.Name = "UserName";
            this.UserName.ReadOnly = true;
            // 
            // ItemStateColumn
            // 
            this.ItemStateColumn.DataPropertyName = "State";
            resources.ApplyResources(this.ItemStateColumn, "ItemStateColumn");
            this.ItemStateColumn.Name = "ItemStateColumn";
            this.ItemStateColumn.ReadOnly = true;
            // 
            // MacrosContextMenuStrip
            // 
            this.MacrosContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddToolStripMenuItem,
            this.EditToolStripMenuItem,
            this.CopyToolStripMenuItem,
            this.RemoveToolStripMenuItem});
            this.MacrosContextMenuStrip.Name = "MacrosContextMenuStrip";
            resources.ApplyResources(this.MacrosContextMenuStrip, "MacrosContextMenuStrip");
            // 
            // AddToolStripMenuItem
            // 
            this.AddToolStripMenuItem.Image = global::RouterManualControl.Properties.Resources.add_mp;
            this.AddToolStripMenuItem.Name = "AddToolStripMenuItem";
            resources.ApplyResources(this.AddToolStripMenuItem, "AddToolStripMenuItem");
            this.AddToolStripMenuItem.Click += new System.EventHandler(this.AddMarcosToolStripButton_Click);
            // 
            // EditToolStripMenuItem
            // 
            resources.ApplyResources(this.EditToolStripMenuItem, "EditToolStripMenuItem");
            this.EditToolStripMenuItem.Image = global::RouterManualControl.Properties.Resources.edit_mp;
            this.EditToolStripMenuItem.Name = "EditToolStripMenuItem";
            this.EditToolStripMenuItem.Click += new System.EventHandler(this.EditMacrosToolStripButton_Click);
            // 
            // CopyToolStripMenuItem
            // 
            resources.ApplyResources(this.CopyToolStripMenuItem, "CopyToolStripMenuItem");
            this.CopyToolStripMenuItem.Image = global::RouterManualControl.Properties.Resources.copy;
            this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            this.CopyToolStripMenuItem.Click += new System.EventHandler(this.CopyMacrosToolStripButton_Click);
            // 
            // RemoveToolStripMenuItem
            // 
            resources.ApplyResources(this.RemoveToolStripMenuItem, "RemoveToolStripMenuItem");
            this.RemoveToolStripMenuItem.Image = global::RouterManualControl.Properties.Resources.delete_mp;
            this.RemoveToolStripMenuItem.Name = "RemoveToolStripMenuItem";
            this.RemoveToolStripMenuItem.Click += new System.EventHandler(this.RemoveMacrosToolStripButton_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddMarcosToolStripButton,
            this.EditMacrosToolStripButton,
            this.RemoveMacrosToolStripButton,
            this.CopyMacrosToolStripButton,
            this.toolStripSeparator1});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // AddMarcosToolStripButton
            // 
            this.AddMarcosToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddMarcosToolStripButton.Image = global::RouterManualControl.Properties.Resources.add_mp;
            resources.ApplyResources(this.AddMarcosToolStripButton, "AddMarcosToolStripButton");
            this.AddMarcosToolStripButton.Name = "AddMarcosToolStripButton";
            this.AddMarcosToolStripButton.Click += new System.EventHandler(this.AddMarcosToolStripButton_Click);
            // 
            // EditMacrosToolStripButton
            // 
            this.EditMacrosToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EditMacrosToolStripButton.Image = global::RouterManualControl.Properties.Resources.edit_mp;
            resources.ApplyResources(this.EditMacrosToolStripButton, "EditMacrosToolStripButton");
            this.EditMacrosToolStripButton.Name = "EditMacrosToolStripButton";
            this.EditMacrosToolStripButton.Click += new System.EventHandler(this.EditMacrosToolStripButton_Click);
            // 
            // RemoveMacrosToolStripButton
            // 
            this.RemoveMacrosToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.RemoveMacrosToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RemoveMacrosToolStripButton.Image = global::RouterManualControl.Properties.Resources.delete_mp;
            resources.ApplyResources(this.RemoveMacrosToolStripButton, "RemoveMacrosToolStripButton");
            this.RemoveMacrosToolStripButton.Name = "RemoveMacrosToolStripButton";
            this.RemoveMacrosToolStripButton.Click += new System.EventHandler(this.RemoveMacrosToolStripButton_Click);
            // 
            // CopyMacrosToolStripButton
            // 
            this.CopyMacrosToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CopyMacrosToolStripButton.Image = global::RouterManualControl.Properties.Resources.copy;
            resources.ApplyResources(this.CopyMacrosToolStripButton, "CopyMacrosToolStripButton");
            this.CopyMacrosToolStripButton.Name = "CopyMacrosToolStripButton";
            this.CopyMacrosToolStripButton.Click += new System.EventHandler(this.CopyMacrosToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // MacrosSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.MacrosGridView);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MacrosSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.MacrosGridView)).EndInit();
            this.MacrosContextMenuStrip.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.DataGridView MacrosGridView;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton AddMarcosToolStripButton;
        private System.Windows.Forms.ToolStripButton EditMacrosToolStripButton;
        private System.Windows.Forms.ToolStripButton RemoveMacrosToolStripButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemStateColumn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ContextMenuStrip MacrosContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem AddToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EditToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RemoveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton CopyMacrosToolStripButton;
    }
}
