/*
 * Parameterless ICommand: Execute ignores its argument and calls the action. CanExecute asks the
 * optional predicate and is true without one, and listeners hear of changes only when
 * RaiseCanExecuteChanged is called.
 */
using System;
using System.Windows.Input;

namespace CysaRex.Info
{
    public class DelegateCommand : ICommand
    {
        private readonly Func<bool> canExecute;
        private readonly Action execute;

        public DelegateCommand(Action execute) : this(execute, null)
        {
        }

        public DelegateCommand(Action execute, Func<bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object o)
        {
            if (canExecute == null)
                return true;
            return canExecute();
        }

        public void Execute(object o)
        {
            execute();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
