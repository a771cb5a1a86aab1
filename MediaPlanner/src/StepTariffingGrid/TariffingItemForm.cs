/*
 * A modal dialog that edits one duration step: a from and to in seconds, plus a price ratio. The
 * three up-downs hold the values, and the properties read and write them directly. The OK handler
 * checks the limits given to the constructor and closes the dialog with OK only when every check
 * passes. Otherwise it shows a warning and leaves the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MediaPlanner.Forms;
using MediaPlanner.Properties;

namespace MediaPlanner.StepTariffingGrid
{
	/// <summary>
	/// Asks for a duration step: from and to (seconds, within the limits given, at least
	/// rangeOffset apart) and its price ratio (above zero).
	/// </summary>
	public class TariffingItemForm : Form
	{
		private readonly int minPeriod;
		private readonly int maxPeriod;
		private readonly int rangeOffset;
		private readonly NumericUpDown fromUpDown;
		private readonly NumericUpDown toUpDown;
		private readonly NumericUpDown ratioUpDown;

		/// <summary>
		/// With no limits given, a step may span from 0 to Int16.MaxValue (32767) seconds.
		/// </summary>
		public TariffingItemForm(int rangeOffset) : this(0, Int16.MaxValue, rangeOffset)
		{
		}

		public TariffingItemForm(int min, int max, int rangeOffset)
		{
			minPeriod = min;
			maxPeriod = max;
			this.rangeOffset = rangeOffset;
			TableLayoutPanel table = DialogLayout.Begin(this, Resources.Str_CoordXSeconds, new Size(280, 120), OkButton_Click);
			fromUpDown = DialogLayout.Add(table, "From", new NumericUpDown { Maximum = Int16.MaxValue });
			toUpDown = DialogLayout.Add(table, "To", new NumericUpDown { Maximum = Int16.MaxValue });
			ratioUpDown = DialogLayout.Add(table, "Ratio", new NumericUpDown { Maximum = 100, DecimalPlaces = 3, Increment = 0.1m });
		}

		public short PeriodFrom
		{
			// The up-down's Maximum of Int16.MaxValue keeps the value within short. The setters
			// throw ArgumentOutOfRangeException for values outside the up-down's range; for Ratio
			// that means anything above 100.
			get { return (short)fromUpDown.Value; }
			set { fromUpDown.Value = value; }
		}

		public short PeriodTo
		{
			get { return (short)toUpDown.Value; }
			set { toUpDown.Value = value; }
		}

		public decimal Ratio
		{
			get { return ratioUpDown.Value; }
			set { ratioUpDown.Value = value; }
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			string warning = null;
			// Checks run in order, and only the first failure is reported. For example, with
			// rangeOffset 5, a step from 10 to 14 spans 4 seconds and gets the block-size warning.
			// A ratio of 0 is always refused.
			if (PeriodFrom < minPeriod)
				warning = Resources.Str_PeriodFromOfStepTarriffingItem;
			else if (PeriodTo > maxPeriod)
				warning = Resources.Str_PeriodToOfStepTarriffingItem;
			else if (PeriodTo - PeriodFrom < rangeOffset)
				warning = Resources.Str_StepScaleMinBlockSize;
			else if (Ratio <= 0)
				warning = Resources.Str_MinRatioOfStepTarriffingItem;
			if (warning != null)
				DialogLayout.Warn(this, warning);
			else
				DialogResult = DialogResult.OK;
		}
	}
}
