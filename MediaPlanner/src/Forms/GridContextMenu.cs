using System.ComponentModel;
using System.Windows.Forms;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// A grid's context menu that offers the commands of a tool strip: each time it opens, it
	/// shows the strip's buttons (text, image, whether enabled) and separators, and an item
	/// clicked clicks its button.
	/// </summary>
	public class GridContextMenu : ContextMenuStrip
	{
		public ToolStrip ToolStrip { get; set; }

		protected override void OnOpening(CancelEventArgs e)
		{
			Items.Clear();
			if (ToolStrip != null)
				foreach (ToolStripItem item in ToolStrip.Items)
				{
					ToolStripButton button = item as ToolStripButton;
					if (button != null)
						Items.Add(new ToolStripMenuItem(button.Text, button.Image, (s, a) => button.PerformClick()) { Enabled = button.Enabled });
					else if (item is ToolStripSeparator)
						Items.Add(new ToolStripSeparator());
				}
			e.Cancel = Items.Count == 0;
			base.OnOpening(e);
		}
	}
}
