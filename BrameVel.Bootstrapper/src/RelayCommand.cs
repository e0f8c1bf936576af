/*
 * Command that forwards Execute and CanExecute to delegates given at construction, so view models
 * can expose commands without subclasses. CanExecuteChanged is routed to
 * CommandManager.RequerySuggested. WPF therefore asks CanExecute again whenever it suggests a
 * requery, for example after input or focus changes, and the command never raises the event
 * itself.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace BrameVel.Bootstrapper
{
    /// <summary>
    /// A command whose sole purpose is to 
    /// relay its functionality to other
    /// objects by invoking delegates. The
    /// default return value for the CanExecute
    /// method is 'true'.
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region Fields

        readonly Action<object> execute;
        readonly Predicate<object> canExecute;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// With no predicate, CanExecute returns true for any parameter.
        /// </summary>
        public RelayCommand(Action<object> execute)
            : this(execute, null) 
        {}

        /// <summary>
        /// Creates a new command.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        /// <param name="canExecute">The execution status logic.</param>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }
        #endregion

        #region ICommand Members

        public event EventHandler CanExecuteChanged
        {
            // RequerySuggested holds its handlers weakly, so a subscriber must keep its own
            // reference to the handler for it to keep firing.
            add {CommandManager.RequerySuggested += value;}
            remove {CommandManager.RequerySuggested -= value;}
        }

        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // The parameter is passed unchanged to the predicate, and a null predicate means the
            // command is always enabled.
            return this.canExecute == null || this.canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            // Execute does not consult CanExecute; command sources such as buttons check it before
            // calling.
            this.execute(parameter);
        }
        #endregion
    }
}
