using System;
using System.Windows.Forms;

namespace storm.controls
{
	/// <summary>
	/// The borderless form a header cell shows its filter control in.
	/// Enter raises Applied and Escape raises Hidden.
	/// </summary>
	public class PopupForm : Form
	{
		public event EventHandler Hidden;
		public event EventHandler Applied;

		public PopupForm()
		{
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Enter && Applied != null)
			{
				Applied(this, EventArgs.Empty);
				return true;
			}
			if (keyData == Keys.Escape && Hidden != null)
			{
				Hidden(this, EventArgs.Empty);
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}
	}
}
