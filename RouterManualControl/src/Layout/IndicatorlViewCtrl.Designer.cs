namespace RouterManualControl.Layout
{
    partial class IndicatorlViewCtrl
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndicatorlViewCtrl));
            this.indicatorTimer = new System.Windows.Forms.Timer(this.components);
            this.PflToolbar = new System.Windows.Forms.ToolStrip();
            this.PlfToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.IndicatorNameLabel = new System.Windows.Forms.Label();
            this.PflToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // indicatorTimer
            // 
            this.indicatorTimer.Enabled = true;
            this.indicatorTimer.Interval = 40;
            this.indicatorTimer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // PflToolbar
            // 
            resources.ApplyResources(this.PflToolbar, "PflToolbar");
            this.PflToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.PflToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PlfToolStripButton});
            this.PflToolbar.Name = "PflToolbar";
            this.PflToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // PlfToolStripButton
            // 
            this.PlfToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PlfToolStripButton.Image = global::RouterManualControl.Properties.Resources.pfl_off;
            resources.ApplyResources(this.PlfToolStripButton, "PlfToolStripButton");
            this.PlfToolStripButton.Name = "PlfToolStripButton";
            this.PlfToolStripButton.Click += new System.EventHandler(this.PlfToolStripButton_Click);
            // 
            // IndicatorNameLabel
            // 
            resources.ApplyResources(this.IndicatorNameLabel, "IndicatorNameLabel");
            this.IndicatorNameLabel.Name = "IndicatorNameLabel";
            // 
            // IndicatorlViewCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.IndicatorNameLabel);
            this.Controls.Add(this.PflToolbar);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(130, 0);
            this.MinimumSize = new System.Drawing.Size(35, 140);
            this.Name = "IndicatorlViewCtrl";
            this.Resize += new System.EventHandler(this.OnResize);
            this.PflToolbar.ResumeLayout(false);
            this.PflToolbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label IndicatorNameLabel;
        private System.Windows.Forms.Timer indicatorTimer;
        private System.Windows.Forms.ToolStrip PflToolbar;
        private System.Windows.Forms.ToolStripButton PlfToolStripButton;
        private PeakMeterStereoControl peakMeterStereoCtrl = new PeakMeterStereoControl();
        private PeakMeterStereoElementHost peakMeterStereoElementHost = new PeakMeterStereoElementHost();
    }
}
