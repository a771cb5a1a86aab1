namespace storm.controls
{
	partial class RangeSelectionField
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RangeSelectionField));
			this.beginLabel = new System.Windows.Forms.Label();
			this.endLabel = new System.Windows.Forms.Label();
			this.BeginNumeric = new System.Windows.Forms.NumericUpDown();
			this.EndNumeric = new System.Windows.Forms.NumericUpDown();
			this.ApplyButton = new System.Windows.Forms.Button();
			this.CancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.BeginNumeric)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EndNumeric)).BeginInit();
			this.SuspendLayout();
			// 
			// beginLabel
			// 
			resources.ApplyResources(this.beginLabel, "beginLabel");
			this.beginLabel.Name = "beginLabel";
			// 
			// endLabel
			// 
			resources.ApplyResources(this.endLabel, "endLabel");
			this.endLabel.Name = "endLabel";
			// 
			// BeginNumeric
			// 
			resources.ApplyResources(this.BeginNumeric, "BeginNumeric");
			this.BeginNumeric.DecimalPlaces = 2;
			this.BeginNumeric.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
			this.BeginNumeric.Minimum = new decimal(new int[] { 1000000000, 0, 0, -2147483648 });
			this.BeginNumeric.Name = "BeginNumeric";
			// 
			// EndNumeric
			// 
			resources.ApplyResources(this.EndNumeric, "EndNumeric");
			this.EndNumeric.DecimalPlaces = 2;
			this.EndNumeric.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
			this.EndNumeric.Minimum = new decimal(new int[] { 1000000000, 0, 0, -2147483648 });
			this.EndNumeric.Name = "EndNumeric";
			// 
			// ApplyButton
			// 
			resources.ApplyResources(this.ApplyButton, "ApplyButton");
			this.ApplyButton.Name = "ApplyButton";
			this.ApplyButton.UseVisualStyleBackColor = true;
			this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
			// 
			// CancelButton
			// 
			resources.ApplyResources(this.CancelButton, "CancelButton");
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.UseVisualStyleBackColor = true;
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// RangeSelectionField
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.ApplyButton);
			this.Controls.Add(this.EndNumeric);
			this.Controls.Add(this.BeginNumeric);
			this.Controls.Add(this.endLabel);
			this.Controls.Add(this.beginLabel);
			this.Name = "RangeSelectionField";
			((System.ComponentModel.ISupportInitialize)(this.BeginNumeric)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EndNumeric)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label beginLabel;
		private System.Windows.Forms.Label endLabel;
		private System.Windows.Forms.NumericUpDown BeginNumeric;
		private System.Windows.Forms.NumericUpDown EndNumeric;
		private System.Windows.Forms.Button ApplyButton;
		private System.Windows.Forms.Button CancelButton;
	}
}
