/*
 * Wraps an action and an optional condition as an ICommand; the command parameter is ignored by
 * both.
 */
using System;
using System.Windows.Input;

namespace Bellalin.Mobile.Application.Support
{
    /// <summary>
    /// A plain synchronous command.
    /// </summary>
    public class NonMvvmCrossCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public NonMvvmCrossCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// With no condition given, the command can always execute.
        /// </summary>
        public bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public void Execute(object parameter) => _execute();

        /// <summary>
        /// Listeners learn of a changed condition only when the owner calls this.
        /// </summary>
        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
