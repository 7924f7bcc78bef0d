/*
 * Adapts delegates into WPF commands. A null canExecute means the command is always enabled.
 * CanExecuteChanged is tied to CommandManager.RequerySuggested, so WPF re-queries CanExecute on
 * its own triggers.
 */
using System;
using System.Windows.Input;

namespace Footprint_Secrets_Demo_Installer
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool> _canExecute;

        public RelayCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(parameter);

        public void Execute(object parameter) => _execute(parameter);

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }
    }
}
