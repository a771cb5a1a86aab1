// Stand-in for WpfUtils' RelayCommand: an ICommand that calls the delegates it is given and is
// re-queried by WPF's CommandManager, as nothing in the view models raises CanExecuteChanged.
using System;
using System.Windows.Input;

namespace WpfUtils.Notifiers
{
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }
}
