namespace storm.controls
{
	partial class MaskSelectionField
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaskSelectionField));
			this.CancelButton = new System.Windows.Forms.Button();
			this.MaskTextbox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// CancelButton
			// 
			resources.ApplyResources(this.CancelButton, "CancelButton");
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.UseVisualStyleBackColor = true;
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// MaskTextbox
			// 
			resources.ApplyResources(this.MaskTextbox, "MaskTextbox");
			this.MaskTextbox.Name = "MaskTextbox";
			this.MaskTextbox.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// MaskSelectionField
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.MaskTextbox);
			this.Name = "MaskSelectionField";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.TextBox MaskTextbox;
	}
}
