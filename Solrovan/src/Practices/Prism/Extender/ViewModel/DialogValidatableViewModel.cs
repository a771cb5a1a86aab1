using System;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Solrovan.Practices.Prism.Extender.View;

namespace Solrovan.Practices.Prism.Extender.ViewModel
{
    /// <summary>
    /// View model of one window: it becomes the window's DataContext, shows it as a dialog and
    /// closes it with OK or Cancel.
    /// </summary>
    public abstract class DialogValidatableViewModel : ObservableObject
    {
        protected DelegateCommand _okCommand;
        private DelegateCommand _cancelCommand;
        private bool _isModal;
        private bool _isClosed;

        protected DialogValidatableViewModel(IDialogWindow view)
        {
            View = (DialogWindow)view;
            View.DataContext = this;
            View.Closed += ViewClosed;
        }

        public DialogWindow View { get; }

        /// <summary>
        /// Closes the window with the result true; a subclass decides when it may run.
        /// </summary>
        public virtual DelegateCommand OkCommand
        {
            get { return _okCommand ?? (_okCommand = new DelegateCommand(() => CloseWindow(true))); }
        }

        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new DelegateCommand(() => CloseWindow(false))); }
        }

        /// <summary>
        /// Shows the window as a dialog owned by owner; true when it was closed with OK.
        /// </summary>
        public bool ShowDialog(IView owner)
        {
            View.Owner = owner as Window;
            _isModal = true;
            return View.ShowDialog() == true;
        }

        /// <summary>
        /// Closes the window once; a dialog then returns dialogResult.
        /// </summary>
        public virtual void CloseWindow(bool dialogResult)
        {
            if (_isClosed)
                return;
            _isClosed = true;
            if (_isModal)
                View.DialogResult = dialogResult;
            else
                View.Close();
        }

        /// <summary>
        /// A window closed by its own close button runs CloseWindow as well.
        /// </summary>
        private void ViewClosed(object sender, EventArgs e)
        {
            if (_isClosed)
                return;
            _isClosed = true;
            CloseWindow(false);
        }
    }
}
