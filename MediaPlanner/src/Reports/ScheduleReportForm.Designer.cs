namespace MediaPlanner.Reports
{
	partial class ScheduleReportForm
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleReportForm));
			this.acceptButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.endDatePicker = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.beginDatePicker = new System.Windows.Forms.DateTimePicker();
			this.frequencyLabel = new System.Windows.Forms.Label();
			this.schedulesComboBox = new System.Windows.Forms.ComboBox();
			this.cancelBtn = new System.Windows.Forms.Button();
			this.eP = new System.Windows.Forms.ErrorProvider(this.components);
			this.NetworkLabel = new System.Windows.Forms.Label();
			this.networksСomboBox = new System.Windows.Forms.ComboBox();
			this.freeSecondsInfoCheck = new System.Windows.Forms.CheckBox();
			this.advertCheckBox = new System.Windows.Forms.CheckBox();
			this.newsCheckBox = new System.Windows.Forms.CheckBox();
			this.programCheckBox = new System.Windows.Forms.CheckBox();
			this.musicCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.begMinComboBox = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.begHourComboBox = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.endHourComboBox = new System.Windows.Forms.ComboBox();
			this.endMinComboBox = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.blockCheckBox = new System.Windows.Forms.CheckBox();
			this.usedSecondsInfoCheck = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.eP)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// acceptButton
			// 
			resources.ApplyResources(this.acceptButton, "acceptButton");
			this.acceptButton.Name = "acceptButton";
			this.acceptButton.UseVisualStyleBackColor = true;
			this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.endDatePicker);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.beginDatePicker);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// endDatePicker
			// 
			this.endDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			resources.ApplyResources(this.endDatePicker, "endDatePicker");
			this.endDatePicker.Name = "endDatePicker";
			this.endDatePicker.Value = new System.DateTime(2007, 11, 5, 0, 0, 0, 0);
			this.endDatePicker.ValueChanged += new System.EventHandler(this.endDatePicker_ValueChanged);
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
			this.beginDatePicker.ValueChanged += new System.EventHandler(this.beginDatePicker_ValueChanged);
			// 
			// frequencyLabel
			// 
			resources.ApplyResources(this.frequencyLabel, "frequencyLabel");
			this.frequencyLabel.Name = "frequencyLabel";
			// 
			// schedulesComboBox
			// 
			this.schedulesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.schedulesComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.schedulesComboBox, "schedulesComboBox");
			this.schedulesComboBox.Name = "schedulesComboBox";
			this.schedulesComboBox.SelectedIndexChanged += new System.EventHandler(this.schedulesComboBox_SelectedIndexChanged);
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
			// NetworkLabel
			// 
			resources.ApplyResources(this.NetworkLabel, "NetworkLabel");
			this.NetworkLabel.Name = "NetworkLabel";
			// 
			// networksСomboBox
			// 
			this.networksСomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.networksСomboBox.FormattingEnabled = true;
			resources.ApplyResources(this.networksСomboBox, "networksСomboBox");
			this.networksСomboBox.Name = "networksСomboBox";
			this.networksСomboBox.SelectedIndexChanged += new System.EventHandler(this.OnNetworkChanged);
			// 
			// freeSecondsInfoCheck
			// 
			resources.ApplyResources(this.freeSecondsInfoCheck, "freeSecondsInfoCheck");
			this.freeSecondsInfoCheck.Name = "freeSecondsInfoCheck";
			this.freeSecondsInfoCheck.UseVisualStyleBackColor = true;
			this.freeSecondsInfoCheck.CheckedChanged += new System.EventHandler(this.OnDisplayMinutesTypeChanged);
			// 
			// advertCheckBox
			// 
			resources.ApplyResources(this.advertCheckBox, "advertCheckBox");
			this.advertCheckBox.Checked = true;
			this.advertCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.advertCheckBox.Name = "advertCheckBox";
			this.advertCheckBox.UseVisualStyleBackColor = true;
			// 
			// newsCheckBox
			// 
			resources.ApplyResources(this.newsCheckBox, "newsCheckBox");
			this.newsCheckBox.Checked = true;
			this.newsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.newsCheckBox.Name = "newsCheckBox";
			this.newsCheckBox.UseVisualStyleBackColor = true;
			// 
			// programCheckBox
			// 
			resources.ApplyResources(this.programCheckBox, "programCheckBox");
			this.programCheckBox.Checked = true;
			this.programCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.programCheckBox.Name = "programCheckBox";
			this.programCheckBox.UseVisualStyleBackColor = true;
			// 
			// musicCheckBox
			// 
			resources.ApplyResources(this.musicCheckBox, "musicCheckBox");
			this.musicCheckBox.Checked = true;
			this.musicCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.musicCheckBox.Name = "musicCheckBox";
			this.musicCheckBox.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.begMinComboBox);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.begHourComboBox);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.endHourComboBox);
			this.groupBox2.Controls.Add(this.endMinComboBox);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// begMinComboBox
			// 
			this.begMinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.begMinComboBox, "begMinComboBox");
			this.begMinComboBox.FormattingEnabled = true;
			this.begMinComboBox.Name = "begMinComboBox";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// begHourComboBox
			// 
			this.begHourComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.begHourComboBox, "begHourComboBox");
			this.begHourComboBox.FormattingEnabled = true;
			this.begHourComboBox.Name = "begHourComboBox";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// endHourComboBox
			// 
			this.endHourComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.endHourComboBox, "endHourComboBox");
			this.endHourComboBox.FormattingEnabled = true;
			this.endHourComboBox.Name = "endHourComboBox";
			// 
			// endMinComboBox
			// 
			this.endMinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.endMinComboBox, "endMinComboBox");
			this.endMinComboBox.FormattingEnabled = true;
			this.endMinComboBox.Name = "endMinComboBox";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.blockCheckBox);
			this.groupBox3.Controls.Add(this.advertCheckBox);
			this.groupBox3.Controls.Add(this.musicCheckBox);
			this.groupBox3.Controls.Add(this.newsCheckBox);
			this.groupBox3.Controls.Add(this.programCheckBox);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// blockCheckBox
			// 
			resources.ApplyResources(this.blockCheckBox, "blockCheckBox");
			this.blockCheckBox.Checked = true;
			this.blockCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.blockCheckBox.Name = "blockCheckBox";
			this.blockCheckBox.UseVisualStyleBackColor = true;
			// 
			// usedSecondsInfoCheck
			// 
			resources.ApplyResources(this.usedSecondsInfoCheck, "usedSecondsInfoCheck");
			this.usedSecondsInfoCheck.Name = "usedSecondsInfoCheck";
			this.usedSecondsInfoCheck.UseVisualStyleBackColor = true;
			this.usedSecondsInfoCheck.CheckedChanged += new System.EventHandler(this.OnDisplayMinutesTypeChanged);
			// 
			// ScheduleReportForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelBtn;
			this.Controls.Add(this.usedSecondsInfoCheck);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.freeSecondsInfoCheck);
			this.Controls.Add(this.networksСomboBox);
			this.Controls.Add(this.NetworkLabel);
			this.Controls.Add(this.cancelBtn);
			this.Controls.Add(this.frequencyLabel);
			this.Controls.Add(this.schedulesComboBox);
			this.Controls.Add(this.acceptButton);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScheduleReportForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.ScheduleReportForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.eP)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button acceptButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DateTimePicker endDatePicker;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker beginDatePicker;
		private System.Windows.Forms.Label frequencyLabel;
		private System.Windows.Forms.ComboBox schedulesComboBox;
		private System.Windows.Forms.Button cancelBtn;
		private System.Windows.Forms.ErrorProvider eP;
		private System.Windows.Forms.ComboBox networksСomboBox;
		private System.Windows.Forms.Label NetworkLabel;
		private System.Windows.Forms.CheckBox freeSecondsInfoCheck;
		private System.Windows.Forms.CheckBox musicCheckBox;
		private System.Windows.Forms.CheckBox programCheckBox;
		private System.Windows.Forms.CheckBox newsCheckBox;
		private System.Windows.Forms.CheckBox advertCheckBox;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox begMinComboBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox begHourComboBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox endHourComboBox;
		private System.Windows.Forms.ComboBox endMinComboBox;
		private System.Windows.Forms.CheckBox blockCheckBox;
		private System.Windows.Forms.CheckBox usedSecondsInfoCheck;
	}
}
