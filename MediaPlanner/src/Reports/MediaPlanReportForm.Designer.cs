namespace MediaPlanner.Reports
{
    partial class MediaPlanReportForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MediaPlanReportForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.endDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.beginDatePicker = new System.Windows.Forms.DateTimePicker();
            this.covenanteeGroupBox = new System.Windows.Forms.GroupBox();
            this.covenanteeTextBox = new System.Windows.Forms.TextBox();
            this.covenanteeNameLabel = new System.Windows.Forms.Label();
            this.mediaPlanGroupBox = new System.Windows.Forms.GroupBox();
            this.mediaPlanTextBox = new System.Windows.Forms.TextBox();
            this.mediaPlanLabel = new System.Windows.Forms.Label();
            this.acceptButton = new System.Windows.Forms.Button();
            this.showVersions = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.addDiscountsCheckBox = new System.Windows.Forms.CheckBox();
            this.addRollInfoCheckBox = new System.Windows.Forms.CheckBox();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.eP = new System.Windows.Forms.ErrorProvider(this.components);
            this.UnloadListTypes = new System.Windows.Forms.ComboBox();
            this.outputLabel = new System.Windows.Forms.Label();
            this.viewEmptyCells = new System.Windows.Forms.CheckBox();
            this.viewEmptyRows = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.schedulesComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.covenanteeGroupBox.SuspendLayout();
            this.mediaPlanGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eP)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.endDatePicker);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.beginDatePicker);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // endDatePicker
            // 
            this.endDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.endDatePicker, "endDatePicker");
            this.endDatePicker.Name = "endDatePicker";
            this.endDatePicker.Value = new System.DateTime(2007, 11, 5, 0, 0, 0, 0);
            this.endDatePicker.ValueChanged += new System.EventHandler(this.OnPeriodEndChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // beginDatePicker
            // 
            this.beginDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.beginDatePicker, "beginDatePicker");
            this.beginDatePicker.Name = "beginDatePicker";
            this.beginDatePicker.Value = new System.DateTime(2007, 10, 30, 0, 0, 0, 0);
            this.beginDatePicker.ValueChanged += new System.EventHandler(this.OnPeriodBeginChanged);
            // 
            // covenanteeGroupBox
            // 
            resources.ApplyResources(this.covenanteeGroupBox, "covenanteeGroupBox");
            this.covenanteeGroupBox.Controls.Add(this.covenanteeTextBox);
            this.covenanteeGroupBox.Controls.Add(this.covenanteeNameLabel);
            this.covenanteeGroupBox.Name = "covenanteeGroupBox";
            this.covenanteeGroupBox.TabStop = false;
            // 
            // covenanteeTextBox
            // 
            resources.ApplyResources(this.covenanteeTextBox, "covenanteeTextBox");
            this.covenanteeTextBox.Name = "covenanteeTextBox";
            this.covenanteeTextBox.ReadOnly = true;
            // 
            // covenanteeNameLabel
            // 
            resources.ApplyResources(this.covenanteeNameLabel, "covenanteeNameLabel");
            this.covenanteeNameLabel.Name = "covenanteeNameLabel";
            // 
            // mediaPlanGroupBox
            // 
            resources.ApplyResources(this.mediaPlanGroupBox, "mediaPlanGroupBox");
            this.mediaPlanGroupBox.Controls.Add(this.mediaPlanTextBox);
            this.mediaPlanGroupBox.Controls.Add(this.mediaPlanLabel);
            this.mediaPlanGroupBox.Name = "mediaPlanGroupBox";
            this.mediaPlanGroupBox.TabStop = false;
            // 
            // mediaPlanTextBox
            // 
            resources.ApplyResources(this.mediaPlanTextBox, "mediaPlanTextBox");
            this.mediaPlanTextBox.Name = "mediaPlanTextBox";
            this.mediaPlanTextBox.ReadOnly = true;
            // 
            // mediaPlanLabel
            // 
            resources.ApplyResources(this.mediaPlanLabel, "mediaPlanLabel");
            this.mediaPlanLabel.Name = "mediaPlanLabel";
            // 
            // acceptButton
            // 
            resources.ApplyResources(this.acceptButton, "acceptButton");
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            // 
            // showVersions
            // 
            resources.ApplyResources(this.showVersions, "showVersions");
            this.showVersions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.showVersions.FormattingEnabled = true;
            this.showVersions.Name = "showVersions";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // addDiscountsCheckBox
            // 
            resources.ApplyResources(this.addDiscountsCheckBox, "addDiscountsCheckBox");
            this.addDiscountsCheckBox.Name = "addDiscountsCheckBox";
            this.addDiscountsCheckBox.UseVisualStyleBackColor = true;
            // 
            // addRollInfoCheckBox
            // 
            resources.ApplyResources(this.addRollInfoCheckBox, "addRollInfoCheckBox");
            this.addRollInfoCheckBox.Name = "addRollInfoCheckBox";
            this.addRollInfoCheckBox.UseVisualStyleBackColor = true;
            // 
            // cancelBtn
            // 
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // eP
            // 
            this.eP.ContainerControl = this;
            // 
            // UnloadListTypes
            // 
            resources.ApplyResources(this.UnloadListTypes, "UnloadListTypes");
            this.UnloadListTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.UnloadListTypes.FormattingEnabled = true;
            this.UnloadListTypes.Name = "UnloadListTypes";
            // 
            // outputLabel
            // 
            resources.ApplyResources(this.outputLabel, "outputLabel");
            this.outputLabel.Name = "outputLabel";
            // 
            // viewEmptyCells
            // 
            resources.ApplyResources(this.viewEmptyCells, "viewEmptyCells");
            this.viewEmptyCells.Name = "viewEmptyCells";
            this.viewEmptyCells.UseVisualStyleBackColor = true;
            // 
            // viewEmptyRows
            // 
            resources.ApplyResources(this.viewEmptyRows, "viewEmptyRows");
            this.viewEmptyRows.Name = "viewEmptyRows";
            this.viewEmptyRows.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.schedulesComboBox);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // schedulesComboBox
            // 
            resources.ApplyResources(this.schedulesComboBox, "schedulesComboBox");
            this.schedulesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.schedulesComboBox.FormattingEnabled = true;
            this.schedulesComboBox.Name = "schedulesComboBox";
            this.schedulesComboBox.Sorted = true;
            this.schedulesComboBox.SelectedIndexChanged += new System.EventHandler(this.OnScheduleItemChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // MediaPlanReportForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.viewEmptyRows);
            this.Controls.Add(this.viewEmptyCells);
            this.Controls.Add(this.UnloadListTypes);
            this.Controls.Add(this.outputLabel);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.addRollInfoCheckBox);
            this.Controls.Add(this.addDiscountsCheckBox);
            this.Controls.Add(this.showVersions);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.mediaPlanGroupBox);
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.covenanteeGroupBox);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MediaPlanReportForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OnDialogLoad);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.covenanteeGroupBox.ResumeLayout(false);
            this.covenanteeGroupBox.PerformLayout();
            this.mediaPlanGroupBox.ResumeLayout(false);
            this.mediaPlanGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eP)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker endDatePicker;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker beginDatePicker;
        private System.Windows.Forms.GroupBox covenanteeGroupBox;
        private System.Windows.Forms.Label covenanteeNameLabel;
        private System.Windows.Forms.GroupBox mediaPlanGroupBox;
        private System.Windows.Forms.Label mediaPlanLabel;
        private System.Windows.Forms.Button acceptButton;
        private System.Windows.Forms.ComboBox showVersions;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox addDiscountsCheckBox;
        private System.Windows.Forms.CheckBox addRollInfoCheckBox;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.ErrorProvider eP;
        private System.Windows.Forms.CheckBox viewEmptyRows;
        private System.Windows.Forms.CheckBox viewEmptyCells;
        private System.Windows.Forms.ComboBox UnloadListTypes;
        private System.Windows.Forms.Label outputLabel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox schedulesComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox covenanteeTextBox;
        private System.Windows.Forms.TextBox mediaPlanTextBox;


    }
}
