/*
 * Shows a modal dialog with a sorted checked list and OK and Cancel buttons, each of which sets
 * the matching DialogResult and closes the form. LBox is public, so code outside the form can fill
 * it and read which items were checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// Редактор для идентификации отдельных макроменеджеров.
	/// </summary>
	public class ManagersEditor : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Sorted is set in InitializeComponent, so items are reordered as they are added and their
		/// indexes need not match the order they were added in.
		/// </summary>
		public System.Windows.Forms.CheckedListBox LBox;
		private System.Windows.Forms.Button but_cancel;
		private System.Windows.Forms.Button but_ok;

		/// <summary>
		/// Конструктор редактора.
		/// </summary>
		public ManagersEditor()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManagersEditor));
			this.LBox = new System.Windows.Forms.CheckedListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.but_cancel = new System.Windows.Forms.Button();
			this.but_ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// LBox
			// 
			resources.ApplyResources(this.LBox, "LBox");
			this.LBox.FormattingEnabled = true;
			this.LBox.Name = "LBox";
			this.LBox.Sorted = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// but_cancel
			// 
			resources.ApplyResources(this.but_cancel, "but_cancel");
			this.but_cancel.Name = "but_cancel";
			this.but_cancel.UseVisualStyleBackColor = true;
			this.but_cancel.Click += new System.EventHandler(this.but_cancel_Click);
			// 
			// but_ok
			// 
			resources.ApplyResources(this.but_ok, "but_ok");
			this.but_ok.Name = "but_ok";
			this.but_ok.UseVisualStyleBackColor = true;
			this.but_ok.Click += new System.EventHandler(this.but_ok_Click);
			// 
			// ManagersEditor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.but_ok);
			this.Controls.Add(this.but_cancel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.LBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ManagersEditor";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void but_ok_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void but_cancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
