/*
 * Helpers for WPF-style binding. BindableBase raises PropertyChanged, with the caller's member
 * name filled in by the compiler, and its Set stores a value only when it differs. RelayCommand
 * wraps delegates as an ICommand whose CanExecuteChanged is tied to
 * CommandManager.RequerySuggested.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace UTILS
{
    /// <summary>
    /// Base class for ViewModel classes.
    /// Provides support for property change notifications.
    /// This class is abstract.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Uses object.Equals, so assigning an equal value, such as the same string, returns false
        /// without raising the event. A real change is stored, announced, and then returns true.
        /// </summary>
        protected bool Set<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value))
            {
                return false;
            }

            storage = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }
    }

    public class RelayCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;

        public RelayCommand(Action<object> execute) : this(execute, null) { }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // Execute is required; canExecute may be null.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            this.execute = execute;
            this.canExecute = canExecute;
        }
        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // With no predicate, the command can always execute.
            return canExecute == null ? true : canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Handlers go to the static RequerySuggested event, so CanExecute is re-queried
                // whenever WPF's command manager suggests it; this class has no way to raise the
                // event itself.
                CommandManager.RequerySuggested += value;
            }

            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }
        public void Execute(object parameter)
        {
            this.execute(parameter);
        }
    }
}
