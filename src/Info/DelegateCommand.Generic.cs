/*
 * ICommand that passes its parameter to an Action<T> after an "as" cast, so a null or wrongly
 * typed parameter arrives as null. CanExecute ignores the parameter and returns true when there is
 * no predicate. CanExecuteChanged fires only through RaiseCanExecuteChanged.
 */
using System;
using System.Windows.Input;

namespace CysaRex.Info
{
    public class DelegateCommand<T> : ICommand where T : class
    {
        private readonly Func<bool> canExecute;
        private readonly Action<T> execute;

        public DelegateCommand(Action<T> execute) : this(execute, null)
        {
        }

        public DelegateCommand(Action<T> execute, Func<bool> canExecute)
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
            execute(o as T);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
