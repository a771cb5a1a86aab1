namespace Solrovan.Report
{
	partial class ucReportHeaderEditor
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucReportHeaderEditor));
			this.tlsMain = new System.Windows.Forms.ToolStrip();
			this.tlsTextBox = new System.Windows.Forms.ToolStripButton();
			this.tlsPicture = new System.Windows.Forms.ToolStripButton();
			this.tlsPageSetup = new System.Windows.Forms.ToolStripButton();
			this.hScrollBar = new System.Windows.Forms.HScrollBar();
			this.vScrollBar = new System.Windows.Forms.VScrollBar();
			this.panDesign = new System.Windows.Forms.Panel();
			this.VDesign = new VisDesign(this.components);
			this.cmnuObject = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmnuObjectDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainerMain = new System.Windows.Forms.SplitContainer();
			this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.tlsMain.SuspendLayout();
			this.panDesign.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.VDesign)).BeginInit();
			this.cmnuObject.SuspendLayout();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlsMain
			// 
			this.tlsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tlsTextBox,
			this.tlsPicture,
			this.tlsPageSetup});
			this.tlsMain.Location = new System.Drawing.Point(0, 0);
			this.tlsMain.Name = "tlsMain";
			this.tlsMain.Size = new System.Drawing.Size(498, 25);
			this.tlsMain.TabIndex = 0;
			// 
			// tlsTextBox
			// 
			this.tlsTextBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tlsTextBox.Image = ((System.Drawing.Image)(resources.GetObject("tlsTextBox.Image")));
			this.tlsTextBox.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tlsTextBox.Name = "tlsTextBox";
			this.tlsTextBox.Size = new System.Drawing.Size(23, 22);
			this.tlsTextBox.Text = "toolStripButton1";
			this.tlsTextBox.Click += new System.EventHandler(this.tlsTextBox_Click);
			// 
			// tlsPicture
			// 
			this.tlsPicture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tlsPicture.Image = ((System.Drawing.Image)(resources.GetObject("tlsPicture.Image")));
			this.tlsPicture.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tlsPicture.Name = "tlsPicture";
			this.tlsPicture.Size = new System.Drawing.Size(23, 22);
			this.tlsPicture.Text = "toolStripButton2";
			this.tlsPicture.Click += new System.EventHandler(this.tlsPicture_Click);
			// 
			// tlsPageSetup
			// 
			this.tlsPageSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tlsPageSetup.Image = ((System.Drawing.Image)(resources.GetObject("tlsPageSetup.Image")));
			this.tlsPageSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tlsPageSetup.Name = "tlsPageSetup";
			this.tlsPageSetup.Size = new System.Drawing.Size(23, 22);
			this.tlsPageSetup.Text = "toolStripButton1";
			this.tlsPageSetup.Click += new System.EventHandler(this.tlsPageSetup_Click);
			// 
			// hScrollBar
			// 
			this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hScrollBar.Location = new System.Drawing.Point(0, 176);
			this.hScrollBar.Maximum = 500;
			this.hScrollBar.Name = "hScrollBar";
			this.hScrollBar.Size = new System.Drawing.Size(395, 17);
			this.hScrollBar.TabIndex = 2;
			this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
			// 
			// vScrollBar
			// 
			this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar.Location = new System.Drawing.Point(378, 0);
			this.vScrollBar.Maximum = 1000;
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.Size = new System.Drawing.Size(17, 176);
			this.vScrollBar.TabIndex = 4;
			this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
			// 
			// panDesign
			// 
			this.panDesign.Controls.Add(this.VDesign);
			this.panDesign.Controls.Add(this.vScrollBar);
			this.panDesign.Controls.Add(this.hScrollBar);
			this.panDesign.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panDesign.Location = new System.Drawing.Point(0, 0);
			this.panDesign.Name = "panDesign";
			this.panDesign.Size = new System.Drawing.Size(395, 193);
			this.panDesign.TabIndex = 5;
			// 
			// VDesign
			// 
			this.VDesign.ContextMenuByElements = this.cmnuObject;
			this.VDesign.Data = null;
			this.VDesign.Dock = System.Windows.Forms.DockStyle.Fill;
			this.VDesign.GridView = false;
			this.VDesign.Image = ((System.Drawing.Image)(resources.GetObject("VDesign.Image")));
			this.VDesign.IsSelectingRegion = false;
			this.VDesign.Location = new System.Drawing.Point(0, 0);
			this.VDesign.Mashtab = 100F;
			this.VDesign.Name = "VDesign";
			this.VDesign.RealHeight = ((long)(440));
			this.VDesign.RealWidth = ((long)(994));
			this.VDesign.RectRegion = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.VDesign.Size = new System.Drawing.Size(378, 176);
			this.VDesign.TabIndex = 1;
			this.VDesign.TabStop = false;
			this.VDesign.ViewType = Solrovan.VisualDesign.EViewType.pvtPage;
			this.VDesign.ViewX = 0;
			this.VDesign.ViewY = 0;
			this.VDesign.MouseObjectsMoved += new Solrovan.VisualDesign.Components.MouseObjectsMovedEventDelegate(this.VDesign_MouseObjectsMoved);
			this.VDesign.ObjectResize += new Solrovan.VisualDesign.Components.ObjectResizeEventDelegate(this.VDesign_ObjectResize);
			this.VDesign.MouseClickInObject += new Solrovan.VisualDesign.Components.MouseInObjectEventDelegate(this.VDesign_MouseClickInObject);
			// 
			// cmnuObject
			// 
			this.cmnuObject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.cmnuObjectDelete});
			this.cmnuObject.Name = "cmnuObject";
			this.cmnuObject.Size = new System.Drawing.Size(108, 26);
			// 
			// cmnuObjectDelete
			// 
			this.cmnuObjectDelete.Name = "cmnuObjectDelete";
			this.cmnuObjectDelete.Size = new System.Drawing.Size(107, 22);
			this.cmnuObjectDelete.Text = "Delete";
			this.cmnuObjectDelete.Click += new System.EventHandler(this.cmnuObjectDelete_Click);
			// 
			// splitContainerMain
			// 
			this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerMain.Location = new System.Drawing.Point(0, 25);
			this.splitContainerMain.Name = "splitContainerMain";
			// 
			// splitContainerMain.Panel1
			// 
			this.splitContainerMain.Panel1.Controls.Add(this.PropertyGrid);
			// 
			// splitContainerMain.Panel2
			// 
			this.splitContainerMain.Panel2.Controls.Add(this.panDesign);
			this.splitContainerMain.Size = new System.Drawing.Size(498, 193);
			this.splitContainerMain.SplitterDistance = 99;
			this.splitContainerMain.TabIndex = 6;
			// 
			// PropertyGrid
			// 
			this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PropertyGrid.Location = new System.Drawing.Point(0, 0);
			this.PropertyGrid.Name = "PropertyGrid";
			this.PropertyGrid.Size = new System.Drawing.Size(99, 193);
			this.PropertyGrid.TabIndex = 5;
			this.PropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.PropertyGrid_PropertyValueChanged);
			// 
			// ucReportHeaderEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerMain);
			this.Controls.Add(this.tlsMain);
			this.Name = "ucReportHeaderEditor";
			this.Size = new System.Drawing.Size(498, 218);
			this.tlsMain.ResumeLayout(false);
			this.tlsMain.PerformLayout();
			this.panDesign.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.VDesign)).EndInit();
			this.cmnuObject.ResumeLayout(false);
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel2.ResumeLayout(false);
			this.splitContainerMain.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ToolStrip tlsMain;
		private System.Windows.Forms.ToolStripButton tlsTextBox;
		private System.Windows.Forms.ToolStripButton tlsPicture;
		private VisDesign VDesign;
		private System.Windows.Forms.HScrollBar hScrollBar;
		private System.Windows.Forms.VScrollBar vScrollBar;
		private System.Windows.Forms.Panel panDesign;
		private System.Windows.Forms.SplitContainer splitContainerMain;
		private System.Windows.Forms.PropertyGrid PropertyGrid;
		private System.Windows.Forms.ToolStripButton tlsPageSetup;
		private System.Windows.Forms.ContextMenuStrip cmnuObject;
		private System.Windows.Forms.ToolStripMenuItem cmnuObjectDelete;
	}
}
