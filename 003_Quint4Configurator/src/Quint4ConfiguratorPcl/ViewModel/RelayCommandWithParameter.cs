using System;
using System.Windows.Input;

namespace Quint4ConfiguratorPcl.ViewModel
{
    /// <summary>
    /// A command that runs an action with the command parameter; it can always execute.
    /// </summary>
    public class RelayCommandWithParameter : ICommand
    {
        private readonly Action<object> execute;

        public RelayCommandWithParameter(Action<object> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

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
