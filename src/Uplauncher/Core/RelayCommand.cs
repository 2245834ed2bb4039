using System;
using System.Windows.Input;

namespace ObroNo.Uplauncher.Core
{
    /// <summary>
    /// A command that runs the given action; it can always execute.
    /// </summary>
    class RelayCommand : ICommand
    {
        private readonly Action<object> execute;

        public RelayCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
