/*
 * User control with begin and end date pickers and Apply and Cancel buttons, whose clicks are
 * re-raised as OkClick and CancelClick. The ValueChanged handlers keep begin no later than end by
 * moving the other picker. DropDown and CloseUp on either picker set and clear a flag that tells
 * callers a calendar is open.
 */
using System;
using System.Windows.Forms;

namespace storm.controls
{
	public partial class DateSelectionField : UserControl
	{
		public event EventHandler OkClick;
		public event EventHandler CancelClick;

		/// <summary>
		/// True from either picker's DropDown until a CloseUp.
		/// </summary>
		private bool SelectValueProcess;

		public bool IsSelectValueProcess
		{
			get
			{
				return SelectValueProcess;
			}
		}

		public DateTime BeginSelectionDate
		{
			get
			{
				// The time part is dropped, so the begin bound is midnight of the chosen day.
				return BeginDate.Value.Date;
			}

			set
			{
				BeginDate.Value = value;
			}
		}
		
		public DateTime EndSelectionDate
		{
			get
			{
				// Any time on the end day becomes 23:59:59 of that day; taking the later of begin
				// and this value keeps end from coming before begin.
				var endOfDay = EndDate.Value.Date.AddDays(1).AddSeconds(-1);
				return BeginSelectionDate > endOfDay ? BeginSelectionDate : endOfDay;
			}

			set
			{
				EndDate.Value = value;
			}
		}

		public DateSelectionField()
		{
			InitializeComponent();
			CancelButton.Focus();
		}

		private void ApplyButton_Click(object sender, EventArgs e)
		{
			if (OkClick != null)
				OkClick(this, EventArgs.Empty);
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			if (CancelClick != null)
				CancelClick(this, EventArgs.Empty);
		}

		private void BeginDate_CloseUp(object sender, EventArgs e)
		{
			SelectValueProcess = false;
		}

		private void EndDate_CloseUp(object sender, EventArgs e)
		{
			BeginDate_CloseUp(sender, e);
		}

		private void BeginDate_ValueChanged(object sender, EventArgs e)
		{
			if (EndDate.Value < BeginDate.Value)
			{
				// Setting the other picker fires its ValueChanged, which finds the order already
				// kept and stops there.
				EndDate.Value = BeginDate.Value;
			}
		}

		private void EndDate_ValueChanged(object sender, EventArgs e)
		{
			if (EndDate.Value < BeginDate.Value)
			{
				BeginDate.Value = EndDate.Value;
			}
		}

		private void BeginDate_DropDown(object sender, EventArgs e)
		{
			SelectValueProcess = true;
		}

		private void EndDate_DropDown(object sender, EventArgs e)
		{
			BeginDate_DropDown(sender, e);
		}

	}
}
