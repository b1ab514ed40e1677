/*
 * Adapts two delegates to ICommand for WPF binding: Execute runs the action, and CanExecute runs
 * the predicate or returns true when there is none. CanExecuteChanged is forwarded to
 * CommandManager.RequerySuggested, so WPF re-queries the command on its own input events.
 */
using System;
using System.Windows.Input;

namespace GraphOfSystemDependencies.MVVM
{
    /// <summary>
    /// Реализация <see cref="ICommand"/> для MVVM.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private Action<object> execute;
        private Func<object, bool>? canExecute;
        //------------------------------------------------------------------------------------------------
        public event EventHandler? CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
        public RelayCommand(Action<object> execute, Func<object, bool>? canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }
        //------------------------------------------------------------------------------------------------
        public bool CanExecute(object? parameter)
        {
            // The parameter is passed through even when it is null.
            return canExecute == null || canExecute(parameter!);
        }
        public void Execute(object? parameter)
        {
            execute(parameter!);
        }
        //------------------------------------------------------------------------------------------------
    }
}
