/*
 * Exposes two NumericUpDowns as BeginGap and EndGap and turns the Apply and Cancel clicks into
 * OkClick and CancelClick, leaving the host to read the bounds.
 */
using System;
using System.Windows.Forms;

namespace storm.controls
{
	/// <summary>
	/// Two numeric bounds with OK and Cancel, shown by FilterRangeControl.
	/// </summary>
	public partial class RangeSelectionField : UserControl
	{
		public event EventHandler OkClick;
		public event EventHandler CancelClick;

		public decimal BeginGap
		{
			get
			{
				return BeginNumeric.Value;
			}

			set
			{
				// A value outside the spinner's range of -1,000,000,000 to 1,000,000,000 makes
				// NumericUpDown throw.
				BeginNumeric.Value = value;
			}
		}

		public decimal EndGap
		{
			get
			{
				return EndNumeric.Value;
			}

			set
			{
				EndNumeric.Value = value;
			}
		}

		public RangeSelectionField()
		{
			InitializeComponent();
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
	}
}
