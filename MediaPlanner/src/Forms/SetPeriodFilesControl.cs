/*
 * Lets the user choose a date range and runs a FilesControl check over it, passing the host
 * control and this form. Both date pickers share one handler that keeps the end date from being
 * earlier than the begin date. Check is the AcceptButton and does not close the form, while Cancel
 * closes it through its DialogResult.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// Форма выбора периода для проверки фонограмм файл-контролом.
	/// </summary>
	public class SetPeriodFilesControl : System.Windows.Forms.Form
	{
		/// <summary>
		/// Основной контрол датаменеджера в котором запущена форма.
		/// </summary>
		private MediaPlannerControl _component;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.DateTimePicker dateTimeEnd;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateTimeBegin;
		private System.Windows.Forms.Button btnCheck;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="component">Основной контрол датаменеджера в котором запущена форма.</param>
		public SetPeriodFilesControl(MediaPlannerControl component)
		{
			InitializeComponent();
			_component = component;
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose( bool disposing )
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetPeriodFilesControl));
			this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
			this.btnCheck = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// dateTimeEnd
			// 
			resources.ApplyResources(this.dateTimeEnd, "dateTimeEnd");
			this.dateTimeEnd.Name = "dateTimeEnd";
			this.dateTimeEnd.ValueChanged += new System.EventHandler(this.OnDateChanged);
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
			// dateTimeBegin
			// 
			resources.ApplyResources(this.dateTimeBegin, "dateTimeBegin");
			this.dateTimeBegin.Name = "dateTimeBegin";
			this.dateTimeBegin.ValueChanged += new System.EventHandler(this.OnDateChanged);
			// 
			// btnCheck
			// 
			resources.ApplyResources(this.btnCheck, "btnCheck");
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.UseVisualStyleBackColor = true;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// SetPeriodFilesControl
			// 
			this.AcceptButton = this.btnCheck;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnCheck);
			this.Controls.Add(this.dateTimeEnd);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dateTimeBegin);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetPeriodFilesControl";
			this.ShowIcon = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			// A new checker is made on every click, and the form stays open afterwards, so the
			// check can be run again with other dates.
			FilesControl.FilesControl fc = new FilesControl.FilesControl();
			fc.Check(dateTimeBegin.Value, dateTimeEnd.Value, _component, this);
		}

		private void OnDateChanged(object sender, System.EventArgs e)
		{
			// Example: if begin is moved to day 10 while end is day 5, end becomes day 10, and an
			// end moved before begin is pulled back the same way. The assignment raises
			// ValueChanged again, which stops there because the two dates are now equal.
			if(dateTimeBegin.Value > dateTimeEnd.Value)
			{
				dateTimeEnd.Value = dateTimeBegin.Value;
			}
		}
	}
}
