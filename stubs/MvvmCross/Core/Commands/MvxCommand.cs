// Replacement of MvvmCross written for this project: commands that run an action, always executable.
using System;

namespace MvvmCross.Commands
{
    public class MvxCommand<T> : IMvxCommand
    {
        private readonly Action<T> execute;

        public MvxCommand(Action<T> execute)
        {
            this.execute = execute;
        }

        /// <summary>
        /// Handlers are dropped, unlike MvvmCross, whose command keeps them and raises them on
        /// RaiseCanExecuteChanged.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute((T)parameter);
        }
    }

    public class MvxCommand : MvxCommand<object>
    {
        public MvxCommand(Action execute) : base(parameter => execute())
        {
        }
    }
}
