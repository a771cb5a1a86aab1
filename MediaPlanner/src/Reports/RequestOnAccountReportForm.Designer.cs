namespace MediaPlanner.Reports
{
	partial class RequestOnAccountReportForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RequestOnAccountReportForm));
            this.covenanteeGroupBox = new System.Windows.Forms.GroupBox();
            this.organizationComboBox = new System.Windows.Forms.ComboBox();
            this.organizationLabel = new System.Windows.Forms.Label();
            this.covenanteeComboBox = new System.Windows.Forms.ComboBox();
            this.covenanteeNameLabel = new System.Windows.Forms.Label();
            this.mediaPlanGroupBox = new System.Windows.Forms.GroupBox();
            this.mediaplansLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.accountsComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.acceptButton = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.covenanteeGroupBox.SuspendLayout();
            this.mediaPlanGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // covenanteeGroupBox
            // 
            resources.ApplyResources(this.covenanteeGroupBox, "covenanteeGroupBox");
            this.covenanteeGroupBox.Controls.Add(this.organizationComboBox);
            this.covenanteeGroupBox.Controls.Add(this.organizationLabel);
            this.covenanteeGroupBox.Controls.Add(this.covenanteeComboBox);
            this.covenanteeGroupBox.Controls.Add(this.covenanteeNameLabel);
            this.covenanteeGroupBox.Name = "covenanteeGroupBox";
            this.covenanteeGroupBox.TabStop = false;
            // 
            // organizationComboBox
            // 
            resources.ApplyResources(this.organizationComboBox, "organizationComboBox");
            this.organizationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.organizationComboBox.FormattingEnabled = true;
            this.organizationComboBox.Name = "organizationComboBox";
            this.organizationComboBox.SelectedIndexChanged += new System.EventHandler(this.organizationComboBox_SelectedIndexChanged);
            // 
            // organizationLabel
            // 
            resources.ApplyResources(this.organizationLabel, "organizationLabel");
            this.organizationLabel.Name = "organizationLabel";
            // 
            // covenanteeComboBox
            // 
            resources.ApplyResources(this.covenanteeComboBox, "covenanteeComboBox");
            this.covenanteeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.covenanteeComboBox.FormattingEnabled = true;
            this.covenanteeComboBox.Name = "covenanteeComboBox";
            this.covenanteeComboBox.SelectedIndexChanged += new System.EventHandler(this.covenanteeComboBox_SelectedIndexChanged);
            // 
            // covenanteeNameLabel
            // 
            resources.ApplyResources(this.covenanteeNameLabel, "covenanteeNameLabel");
            this.covenanteeNameLabel.Name = "covenanteeNameLabel";
            // 
            // mediaPlanGroupBox
            // 
            resources.ApplyResources(this.mediaPlanGroupBox, "mediaPlanGroupBox");
            this.mediaPlanGroupBox.Controls.Add(this.mediaplansLabel);
            this.mediaPlanGroupBox.Name = "mediaPlanGroupBox";
            this.mediaPlanGroupBox.TabStop = false;
            // 
            // mediaplansLabel
            // 
            resources.ApplyResources(this.mediaplansLabel, "mediaplansLabel");
            this.mediaplansLabel.Name = "mediaplansLabel";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.accountsComboBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // accountsComboBox
            // 
            resources.ApplyResources(this.accountsComboBox, "accountsComboBox");
            this.accountsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.accountsComboBox.FormattingEnabled = true;
            this.accountsComboBox.Name = "accountsComboBox";
            this.accountsComboBox.SelectedIndexChanged += new System.EventHandler(this.OnAccountSelectionChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // acceptButton
            // 
            resources.ApplyResources(this.acceptButton, "acceptButton");
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            // 
            // cancelBtn
            // 
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // RequestOnAccountReportForm
            // 
            this.AcceptButton = this.acceptButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mediaPlanGroupBox);
            this.Controls.Add(this.covenanteeGroupBox);
            this.Name = "RequestOnAccountReportForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.RequestOnAccountReportForm_Load);
            this.covenanteeGroupBox.ResumeLayout(false);
            this.covenanteeGroupBox.PerformLayout();
            this.mediaPlanGroupBox.ResumeLayout(false);
            this.mediaPlanGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox covenanteeGroupBox;
		private System.Windows.Forms.ComboBox organizationComboBox;
		private System.Windows.Forms.Label organizationLabel;
		private System.Windows.Forms.ComboBox covenanteeComboBox;
		private System.Windows.Forms.Label covenanteeNameLabel;
		private System.Windows.Forms.GroupBox mediaPlanGroupBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox accountsComboBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button acceptButton;
		private System.Windows.Forms.Button cancelBtn;
		private System.Windows.Forms.Label mediaplansLabel;
	}
}
