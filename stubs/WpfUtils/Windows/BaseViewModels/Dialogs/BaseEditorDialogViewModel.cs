// Stand-in for WpfUtils' base view model of an editor dialog: the model is loaded into the view
// model, checked, and written back when the user presses OK, which closes the window.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using WpfUtils.Notifiers;

namespace WpfUtils.Windows.BaseViewModels.Dialogs
{
    public abstract class BaseEditorDialogViewModel : INotifyPropertyChanged, IDisposable
    {
        // Kept as object, so that the view models load where WPF is missing (Mono).
        private object _currentWindow;

        protected BaseEditorDialogViewModel()
        {
            OkCommand = new RelayCommand(Ok, CheckViewModel);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public abstract string WindowTitle { get; set; }

        /// <summary>
        /// The window that shows this view model; set by whoever shows it.
        /// </summary>
        public Window CurrentWindow
        {
            get => (Window)_currentWindow;
            set => _currentWindow = value;
        }

        public ICommand OkCommand { get; }

        protected abstract void ModelToViewModel();

        protected abstract bool CheckViewModel();

        protected abstract bool ViewModelToModel();

        /// <summary>
        /// Writes the view model back to the model when it is valid, then closes the window with
        /// a positive result.
        /// </summary>
        private void Ok()
        {
            if (!CheckViewModel() || !ViewModelToModel())
            {
                return;
            }

            if (_currentWindow != null)
            {
                CloseWithResult();
            }
        }

        private void CloseWithResult()
        {
            CurrentWindow.DialogResult = true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
