namespace MediaPlanner.Forms
{
    partial class ReplaceSpot
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton FederalSpotCheck;
        private System.Windows.Forms.RadioButton LocalSpotCheck;
        private System.Windows.Forms.TextBox FederalSpotName;
        private System.Windows.Forms.TextBox LocalSpotName;
        private System.Windows.Forms.Button ChangeFederalSpot;
        private System.Windows.Forms.Button ChangeLocalSpot;
        private System.Windows.Forms.Button Apply;
        private System.Windows.Forms.Button Cancel;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.FederalSpotCheck = new System.Windows.Forms.RadioButton();
            this.LocalSpotCheck = new System.Windows.Forms.RadioButton();
            this.FederalSpotName = new System.Windows.Forms.TextBox();
            this.LocalSpotName = new System.Windows.Forms.TextBox();
            this.ChangeFederalSpot = new System.Windows.Forms.Button();
            this.ChangeLocalSpot = new System.Windows.Forms.Button();
            this.Apply = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // FederalSpotCheck
            // 
            this.FederalSpotCheck.AutoSize = true;
            this.FederalSpotCheck.Location = new System.Drawing.Point(12, 25);
            this.FederalSpotCheck.Name = "FederalSpotCheck";
            this.FederalSpotCheck.Size = new System.Drawing.Size(98, 17);
            this.FederalSpotCheck.TabIndex = 0;
            this.FederalSpotCheck.TabStop = true;
            this.FederalSpotCheck.Text = "Федеральный";
            this.FederalSpotCheck.UseVisualStyleBackColor = true;
            // 
            // LocalSpotCheck
            // 
            this.LocalSpotCheck.AutoSize = true;
            this.LocalSpotCheck.Location = new System.Drawing.Point(12, 54);
            this.LocalSpotCheck.Name = "LocalSpotCheck";
            this.LocalSpotCheck.Size = new System.Drawing.Size(83, 17);
            this.LocalSpotCheck.TabIndex = 1;
            this.LocalSpotCheck.TabStop = true;
            this.LocalSpotCheck.Text = "Локальный";
            this.LocalSpotCheck.UseVisualStyleBackColor = true;
            // 
            // FederalSpotName
            // 
            this.FederalSpotName.Location = new System.Drawing.Point(116, 24);
            this.FederalSpotName.Name = "FederalSpotName";
            this.FederalSpotName.ReadOnly = true;
            this.FederalSpotName.Size = new System.Drawing.Size(297, 20);
            this.FederalSpotName.TabIndex = 2;
            // 
            // LocalSpotName
            // 
            this.LocalSpotName.Location = new System.Drawing.Point(116, 52);
            this.LocalSpotName.Name = "LocalSpotName";
            this.LocalSpotName.ReadOnly = true;
            this.LocalSpotName.Size = new System.Drawing.Size(297, 20);
            this.LocalSpotName.TabIndex = 3;
            // 
            // ChangeFederalSpot
            // 
            this.ChangeFederalSpot.Location = new System.Drawing.Point(427, 22);
            this.ChangeFederalSpot.Name = "ChangeFederalSpot";
            this.ChangeFederalSpot.Size = new System.Drawing.Size(30, 22);
            this.ChangeFederalSpot.TabIndex = 4;
            this.ChangeFederalSpot.Text = "...";
            this.ChangeFederalSpot.UseVisualStyleBackColor = true;
            this.ChangeFederalSpot.Click += new System.EventHandler(this.ChangeFederalSpot_Click);
            // 
            // ChangeLocalSpot
            // 
            this.ChangeLocalSpot.Location = new System.Drawing.Point(427, 51);
            this.ChangeLocalSpot.Name = "ChangeLocalSpot";
            this.ChangeLocalSpot.Size = new System.Drawing.Size(30, 22);
            this.ChangeLocalSpot.TabIndex = 5;
            this.ChangeLocalSpot.Text = "...";
            this.ChangeLocalSpot.UseVisualStyleBackColor = true;
            this.ChangeLocalSpot.Click += new System.EventHandler(this.ChangeLocalSpot_Click);
            // 
            // Apply
            // 
            this.Apply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Apply.Location = new System.Drawing.Point(257, 91);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(75, 23);
            this.Apply.TabIndex = 6;
            this.Apply.Text = "Применить";
            this.Apply.UseVisualStyleBackColor = true;
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(338, 91);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 7;
            this.Cancel.Text = "Отмена";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // ReplaceSpot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 126);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.ChangeLocalSpot);
            this.Controls.Add(this.ChangeFederalSpot);
            this.Controls.Add(this.LocalSpotName);
            this.Controls.Add(this.FederalSpotName);
            this.Controls.Add(this.LocalSpotCheck);
            this.Controls.Add(this.FederalSpotCheck);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReplaceSpot";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Прокат";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
