using System.Windows;

namespace Solrovan.Practices.Prism.Extender.View
{
    /// <summary>
    /// The window class of every IDialogWindow, so that a view model's View is the Window that
    /// message boxes and dialogs take as their owner.
    /// </summary>
    public class DialogWindow : Window, IDialogWindow
    {
        /// <summary>
        /// Shows the window without waiting for it, owned by owner.
        /// </summary>
        public void Show(IView owner)
        {
            Owner = owner as Window;
            Show();
        }
    }
}
