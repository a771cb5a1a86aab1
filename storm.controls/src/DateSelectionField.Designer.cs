namespace storm.controls
{
	partial class DateSelectionField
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateSelectionField));
			this.endDateLabel = new System.Windows.Forms.Label();
			this.beginDateLabel = new System.Windows.Forms.Label();
			this.CancelButton = new System.Windows.Forms.Button();
			this.ApplyButton = new System.Windows.Forms.Button();
			this.EndDate = new System.Windows.Forms.DateTimePicker();
			this.BeginDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// endDateLabel
			// 
			resources.ApplyResources(this.endDateLabel, "endDateLabel");
			this.endDateLabel.Name = "endDateLabel";
			// 
			// beginDateLabel
			// 
			resources.ApplyResources(this.beginDateLabel, "beginDateLabel");
			this.beginDateLabel.Name = "beginDateLabel";
			// 
			// CancelButton
			// 
			resources.ApplyResources(this.CancelButton, "CancelButton");
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.UseVisualStyleBackColor = true;
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// ApplyButton
			// 
			resources.ApplyResources(this.ApplyButton, "ApplyButton");
			this.ApplyButton.Name = "ApplyButton";
			this.ApplyButton.UseVisualStyleBackColor = true;
			this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
			// 
			// EndDate
			// 
			resources.ApplyResources(this.EndDate, "EndDate");
			this.EndDate.Name = "EndDate";
			this.EndDate.ValueChanged += new System.EventHandler(this.EndDate_ValueChanged);
			this.EndDate.DropDown += new System.EventHandler(this.EndDate_DropDown);
			this.EndDate.CloseUp += new System.EventHandler(this.EndDate_CloseUp);
			// 
			// BeginDate
			// 
			resources.ApplyResources(this.BeginDate, "BeginDate");
			this.BeginDate.Name = "BeginDate";
			this.BeginDate.ValueChanged += new System.EventHandler(this.BeginDate_ValueChanged);
			this.BeginDate.DropDown += new System.EventHandler(this.BeginDate_DropDown);
			this.BeginDate.CloseUp += new System.EventHandler(this.BeginDate_CloseUp);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// DateSelectionField
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.endDateLabel);
			this.Controls.Add(this.beginDateLabel);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.ApplyButton);
			this.Controls.Add(this.EndDate);
			this.Controls.Add(this.BeginDate);
			this.Name = "DateSelectionField";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label endDateLabel;
		private System.Windows.Forms.Label beginDateLabel;
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.Button ApplyButton;
		private System.Windows.Forms.DateTimePicker EndDate;
		private System.Windows.Forms.DateTimePicker BeginDate;
		private System.Windows.Forms.Label label1;
	}
}
