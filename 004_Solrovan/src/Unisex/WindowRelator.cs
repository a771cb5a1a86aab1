using System;
using System.Windows.Forms;

namespace Solrovan.Unisex
{
    /// <summary>
    /// Puts a plugin's window inside the window that the host hands it.
    /// </summary>
    public static class WindowRelator
    {
        /// <summary>
        /// parent_window is a Control, or the handle of one; anything else throws.
        /// </summary>
        public static void SetParent(Control child, object parent_window)
        {
            Control parent = parent_window as Control;
            if (parent == null && parent_window is IntPtr)
                parent = Control.FromHandle((IntPtr)parent_window);
            if (parent == null)
                throw new ArgumentException("Not a window: " + parent_window, nameof(parent_window));
            child.Parent = parent;
        }
    }
}
