namespace MediaPlanner.Reports
{
	partial class ExtendedReport
	{
		/// <summary>
		/// Контейнер компонентов формы.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Освобождение используемых ресурсов.
		/// </summary>
		/// <param name="disposing">true, если управляемые ресурсы должны быть освобождены</param>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtendedReport));
			this.cancelBtn = new System.Windows.Forms.Button();
			this.acceptButton = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.rangeBox = new System.Windows.Forms.GroupBox();
			this.DivByMonths = new System.Windows.Forms.CheckBox();
			this.endLabel = new System.Windows.Forms.Label();
			this.beginLabel = new System.Windows.Forms.Label();
			this.endDatePicker = new System.Windows.Forms.DateTimePicker();
			this.beginDatePicker = new System.Windows.Forms.DateTimePicker();
			this.DayProgressBar = new System.Windows.Forms.ProgressBar();
			this.DaysProgressBar = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.BlocksProgressLabel = new System.Windows.Forms.Label();
			this.DaysProgressLabel = new System.Windows.Forms.Label();
			this.NetworksList = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.CurrentProcScheduleLabel = new System.Windows.Forms.Label();
			this.ProcScheduleLabel = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.SchedulesTree = new System.Windows.Forms.TreeView();
			this.FiltersGroupBox = new System.Windows.Forms.GroupBox();
			this.ManagersList = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.rangeBox.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.FiltersGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelBtn
			// 
			resources.ApplyResources(this.cancelBtn, "cancelBtn");
			this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.UseVisualStyleBackColor = true;
			this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
			// 
			// acceptButton
			// 
			resources.ApplyResources(this.acceptButton, "acceptButton");
			this.acceptButton.Name = "acceptButton";
			this.acceptButton.UseVisualStyleBackColor = true;
			this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// rangeBox
			// 
			this.rangeBox.Controls.Add(this.DivByMonths);
			this.rangeBox.Controls.Add(this.endLabel);
			this.rangeBox.Controls.Add(this.beginLabel);
			this.rangeBox.Controls.Add(this.endDatePicker);
			this.rangeBox.Controls.Add(this.beginDatePicker);
			resources.ApplyResources(this.rangeBox, "rangeBox");
			this.rangeBox.Name = "rangeBox";
			this.rangeBox.TabStop = false;
			// 
			// DivByMonths
			// 
			resources.ApplyResources(this.DivByMonths, "DivByMonths");
			this.DivByMonths.Name = "DivByMonths";
			this.DivByMonths.UseVisualStyleBackColor = true;
			this.DivByMonths.CheckedChanged += new System.EventHandler(this.DivByMonths_CheckedChanged);
			// 
			// endLabel
			// 
			resources.ApplyResources(this.endLabel, "endLabel");
			this.endLabel.Name = "endLabel";
			// 
			// beginLabel
			// 
			resources.ApplyResources(this.beginLabel, "beginLabel");
			this.beginLabel.Name = "beginLabel";
			// 
			// endDatePicker
			// 
			resources.ApplyResources(this.endDatePicker, "endDatePicker");
			this.endDatePicker.Name = "endDatePicker";
			this.endDatePicker.ValueChanged += new System.EventHandler(this.OnDateChanged);
			// 
			// beginDatePicker
			// 
			resources.ApplyResources(this.beginDatePicker, "beginDatePicker");
			this.beginDatePicker.Name = "beginDatePicker";
			this.beginDatePicker.ValueChanged += new System.EventHandler(this.OnDateChanged);
			// 
			// DayProgressBar
			// 
			resources.ApplyResources(this.DayProgressBar, "DayProgressBar");
			this.DayProgressBar.Name = "DayProgressBar";
			this.DayProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// DaysProgressBar
			// 
			resources.ApplyResources(this.DaysProgressBar, "DaysProgressBar");
			this.DaysProgressBar.Name = "DaysProgressBar";
			this.DaysProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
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
			// BlocksProgressLabel
			// 
			resources.ApplyResources(this.BlocksProgressLabel, "BlocksProgressLabel");
			this.BlocksProgressLabel.Name = "BlocksProgressLabel";
			// 
			// DaysProgressLabel
			// 
			resources.ApplyResources(this.DaysProgressLabel, "DaysProgressLabel");
			this.DaysProgressLabel.Name = "DaysProgressLabel";
			// 
			// NetworksList
			// 
			this.NetworksList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.NetworksList.FormattingEnabled = true;
			resources.ApplyResources(this.NetworksList, "NetworksList");
			this.NetworksList.Name = "NetworksList";
			this.NetworksList.SelectedIndexChanged += new System.EventHandler(this.OnNetworkChanged);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// CurrentProcScheduleLabel
			// 
			resources.ApplyResources(this.CurrentProcScheduleLabel, "CurrentProcScheduleLabel");
			this.CurrentProcScheduleLabel.Name = "CurrentProcScheduleLabel";
			// 
			// ProcScheduleLabel
			// 
			resources.ApplyResources(this.ProcScheduleLabel, "ProcScheduleLabel");
			this.ProcScheduleLabel.Name = "ProcScheduleLabel";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.SchedulesTree);
			this.groupBox1.Controls.Add(this.NetworksList);
			this.groupBox1.Controls.Add(this.label4);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// SchedulesTree
			// 
			this.SchedulesTree.CheckBoxes = true;
			resources.ApplyResources(this.SchedulesTree, "SchedulesTree");
			this.SchedulesTree.Name = "SchedulesTree";
			this.SchedulesTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.ShedulesTree_AfterCheck);
			// 
			// FiltersGroupBox
			// 
			this.FiltersGroupBox.Controls.Add(this.ManagersList);
			this.FiltersGroupBox.Controls.Add(this.label5);
			resources.ApplyResources(this.FiltersGroupBox, "FiltersGroupBox");
			this.FiltersGroupBox.Name = "FiltersGroupBox";
			this.FiltersGroupBox.TabStop = false;
			// 
			// ManagersList
			// 
			this.ManagersList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ManagersList.FormattingEnabled = true;
			resources.ApplyResources(this.ManagersList, "ManagersList");
			this.ManagersList.Name = "ManagersList";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// ExtendedReport
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.FiltersGroupBox);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.ProcScheduleLabel);
			this.Controls.Add(this.CurrentProcScheduleLabel);
			this.Controls.Add(this.DaysProgressLabel);
			this.Controls.Add(this.BlocksProgressLabel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.DaysProgressBar);
			this.Controls.Add(this.DayProgressBar);
			this.Controls.Add(this.rangeBox);
			this.Controls.Add(this.cancelBtn);
			this.Controls.Add(this.acceptButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "ExtendedReport";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExtendedReport_FormClosing);
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.rangeBox.ResumeLayout(false);
			this.rangeBox.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.FiltersGroupBox.ResumeLayout(false);
			this.FiltersGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button cancelBtn;
		private System.Windows.Forms.Button acceptButton;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox rangeBox;
		private System.Windows.Forms.Label endLabel;
		private System.Windows.Forms.Label beginLabel;
		private System.Windows.Forms.DateTimePicker endDatePicker;
		private System.Windows.Forms.DateTimePicker beginDatePicker;
		private System.Windows.Forms.ProgressBar DayProgressBar;
		private System.Windows.Forms.ProgressBar DaysProgressBar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label BlocksProgressLabel;
		private System.Windows.Forms.Label DaysProgressLabel;
		private System.Windows.Forms.ComboBox NetworksList;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label CurrentProcScheduleLabel;
		private System.Windows.Forms.Label ProcScheduleLabel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox FiltersGroupBox;
		private System.Windows.Forms.ComboBox ManagersList;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TreeView SchedulesTree;
		private System.Windows.Forms.CheckBox DivByMonths;
	}
}
