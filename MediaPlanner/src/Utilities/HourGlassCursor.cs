using System;
using System.Windows.Forms;

namespace MediaPlanner.Utilities
{
	/// <summary>
	/// Shows the wait cursor until disposed, then the cursor that was there before.
	/// </summary>
	public sealed class HourGlassCursor : IDisposable
	{
		private readonly Cursor previous;

		public HourGlassCursor()
		{
			previous = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
		}

		public void Dispose()
		{
			Cursor.Current = previous;
		}
	}
}
