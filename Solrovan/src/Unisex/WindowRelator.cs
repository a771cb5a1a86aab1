using System.Windows.Forms;

namespace Solrovan.Unisex
{
    /// <summary>
    /// Puts a plugin's window inside the window that the host hands it.
    /// </summary>
    public static class WindowRelator
    {
        /// <summary>
        /// parent_window is the Control that the host hands; anything else throws.
        /// </summary>
        public static void SetParent(Control child, object parent_window)
        {
            child.Parent = (Control)parent_window;
        }
    }
}
