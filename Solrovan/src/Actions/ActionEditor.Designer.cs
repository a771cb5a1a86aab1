namespace Solrovan.Actions
{
    partial class ActionEditor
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionEditor));
            this.grdOperations = new Solrovan.Helpers.NewRowDataGridView();
            this.tlsMain = new System.Windows.Forms.ToolStrip();
            this.tlsMoveUp = new System.Windows.Forms.ToolStripButton();
            this.tlsMoveDown = new System.Windows.Forms.ToolStripButton();
            this.colOperation = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colDisplayed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParameters = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colIsError = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdOperations)).BeginInit();
            this.tlsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdOperations
            // 
            this.grdOperations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdOperations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOperation,
            this.colDisplayed,
            this.colParameters,
            this.colIsError});
            this.grdOperations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOperations.Location = new System.Drawing.Point(0, 25);
            this.grdOperations.Name = "grdOperations";
            this.grdOperations.Size = new System.Drawing.Size(547, 259);
            this.grdOperations.TabIndex = 0;
            this.grdOperations.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdOperations_CellClick);
            this.grdOperations.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.grdOperations_DataBindingComplete);
            this.grdOperations.SelectionChanged += new System.EventHandler(this.grdOperations_SelectionChanged);
            // 
            // tlsMain
            // 
            this.tlsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsMoveUp,
            this.tlsMoveDown});
            this.tlsMain.Location = new System.Drawing.Point(0, 0);
            this.tlsMain.Name = "tlsMain";
            this.tlsMain.Size = new System.Drawing.Size(547, 25);
            this.tlsMain.TabIndex = 1;
            // 
            // tlsMoveUp
            // 
            this.tlsMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsMoveUp.Enabled = false;
            this.tlsMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("tlsMoveUp.Image")));
            this.tlsMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsMoveUp.Name = "tlsMoveUp";
            this.tlsMoveUp.Size = new System.Drawing.Size(23, 22);
            this.tlsMoveUp.ToolTipText = "Move up";
            this.tlsMoveUp.Click += new System.EventHandler(this.tlsMoveUp_Click);
            // 
            // tlsMoveDown
            // 
            this.tlsMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsMoveDown.Enabled = false;
            this.tlsMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("tlsMoveDown.Image")));
            this.tlsMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsMoveDown.Name = "tlsMoveDown";
            this.tlsMoveDown.Size = new System.Drawing.Size(23, 22);
            this.tlsMoveDown.ToolTipText = "Mowe down";
            this.tlsMoveDown.Click += new System.EventHandler(this.tlsMoveDown_Click);
            // 
            // colOperation
            // 
            this.colOperation.FillWeight = 150F;
            this.colOperation.HeaderText = "Method ID";
            this.colOperation.Name = "colOperation";
            this.colOperation.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colOperation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colOperation.Width = 150;
            // 
            // colDisplayed
            // 
            this.colDisplayed.FillWeight = 150F;
            this.colDisplayed.HeaderText = "Name";
            this.colDisplayed.Name = "colDisplayed";
            this.colDisplayed.ReadOnly = true;
            this.colDisplayed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDisplayed.Width = 150;
            // 
            // colParameters
            // 
            this.colParameters.FillWeight = 70F;
            this.colParameters.HeaderText = "Parameters";
            this.colParameters.Name = "colParameters";
            this.colParameters.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colParameters.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colParameters.Width = 70;
            // 
            // colIsError
            // 
            this.colIsError.HeaderText = "IfError";
            this.colIsError.Name = "colIsError";
            this.colIsError.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colIsError.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdOperations);
            this.Controls.Add(this.tlsMain);
            this.Name = "ActionEditor";
            this.Size = new System.Drawing.Size(547, 284);
            ((System.ComponentModel.ISupportInitialize)(this.grdOperations)).EndInit();
            this.tlsMain.ResumeLayout(false);
            this.tlsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView grdOperations;
        private System.Windows.Forms.ToolStrip tlsMain;
        private System.Windows.Forms.ToolStripButton tlsMoveUp;
        private System.Windows.Forms.ToolStripButton tlsMoveDown;
        private System.Windows.Forms.DataGridViewComboBoxColumn colOperation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisplayed;
        private System.Windows.Forms.DataGridViewButtonColumn colParameters;
        private System.Windows.Forms.DataGridViewComboBoxColumn colIsError;
    }
}
