// Stands in for Livet's ViewModelCommand and ListenerCommand<T>.
using System;
using System.Windows.Input;

namespace Livet.Commands
{
    public abstract class Command : ICommand
    {
        readonly Func<bool> canExecute;

        protected Command(Func<bool> canExecute)
        {
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute()
        {
            return canExecute == null || canExecute();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute();
        }

        void ICommand.Execute(object parameter)
        {
            if (CanExecute())
                Run(parameter);
        }

        protected abstract void Run(object parameter);
    }

    public class ViewModelCommand : Command
    {
        readonly Action execute;

        public ViewModelCommand(Action execute, Func<bool> canExecute = null) : base(canExecute)
        {
            this.execute = execute;
        }

        public void Execute()
        {
            execute();
        }

        protected override void Run(object parameter)
        {
            Execute();
        }
    }

    public class ListenerCommand<T> : Command
    {
        readonly Action<T> execute;

        public ListenerCommand(Action<T> execute, Func<bool> canExecute = null) : base(canExecute)
        {
            this.execute = execute;
        }

        public void Execute(T parameter)
        {
            execute(parameter);
        }

        protected override void Run(object parameter)
        {
            Execute((T)parameter);
        }
    }
}
