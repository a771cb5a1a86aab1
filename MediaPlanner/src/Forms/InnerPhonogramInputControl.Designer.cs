namespace MediaPlanner.Forms
{
    partial class InnerPhonogramInputControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox content;
        private System.Windows.Forms.Button clearPhonogram;
        private System.Windows.Forms.Button selectPhonogramBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox durationTextBox;
        private System.Windows.Forms.ErrorProvider eP;
        private System.Windows.Forms.Button PlaySpotBtn;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InnerPhonogramInputControl));
            this.content = new System.Windows.Forms.TextBox();
            this.clearPhonogram = new System.Windows.Forms.Button();
            this.selectPhonogramBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.durationTextBox = new System.Windows.Forms.TextBox();
            this.eP = new System.Windows.Forms.ErrorProvider(this.components);
            this.PlaySpotBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.eP)).BeginInit();
            this.SuspendLayout();
            // 
            // content
            // 
            resources.ApplyResources(this.content, "content");
            this.content.Name = "content";
            this.content.TextChanged += new System.EventHandler(this.content_TextChanged);
            // 
            // clearPhonogram
            // 
            resources.ApplyResources(this.clearPhonogram, "clearPhonogram");
            this.clearPhonogram.Name = "clearPhonogram";
            this.clearPhonogram.UseVisualStyleBackColor = true;
            this.clearPhonogram.Click += new System.EventHandler(this.clearPhonogram_Click);
            // 
            // selectPhonogramBtn
            // 
            resources.ApplyResources(this.selectPhonogramBtn, "selectPhonogramBtn");
            this.selectPhonogramBtn.Name = "selectPhonogramBtn";
            this.selectPhonogramBtn.UseVisualStyleBackColor = true;
            this.selectPhonogramBtn.Click += new System.EventHandler(this.selectPhonogramBtn_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // durationTextBox
            // 
            resources.ApplyResources(this.durationTextBox, "durationTextBox");
            this.durationTextBox.Name = "durationTextBox";
            this.durationTextBox.TextChanged += new System.EventHandler(this.durationTextBox_TextChanged);
            // 
            // eP
            // 
            this.eP.ContainerControl = this;
            // 
            // PlaySpotBtn
            // 
            resources.ApplyResources(this.PlaySpotBtn, "PlaySpotBtn");
            this.PlaySpotBtn.BackColor = System.Drawing.SystemColors.Control;
            this.PlaySpotBtn.Image = global::MediaPlanner.Properties.Resources.play;
            this.PlaySpotBtn.Name = "PlaySpotBtn";
            this.PlaySpotBtn.UseVisualStyleBackColor = false;
            this.PlaySpotBtn.Click += new System.EventHandler(this.PlaySpotBtn_Click);
            // 
            // InnerPhonogramInputControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PlaySpotBtn);
            this.Controls.Add(this.durationTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.selectPhonogramBtn);
            this.Controls.Add(this.clearPhonogram);
            this.Controls.Add(this.content);
            this.Name = "InnerPhonogramInputControl";
            this.Load += new System.EventHandler(this.InnerPhonogramInputControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.eP)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
