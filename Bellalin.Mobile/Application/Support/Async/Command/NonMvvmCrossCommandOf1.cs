/*
 * A synchronous ICommand that converts each object parameter to T before calling its delegates.
 */
using System;
using System.Windows.Input;

namespace Bellalin.Mobile.Application.Support.Async.Command
{
    /// <summary>
    /// A plain synchronous command taking a T.
    /// </summary>
    public class NonMvvmCrossCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public NonMvvmCrossCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        /// <summary>
        /// Raised only when RaiseCanExecuteChanged is called; nothing here detects changes in the
        /// predicate's answer.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The parameter is converted only when a predicate is given, so a wrong type throws from
        /// CanExecute only in that case.
        /// </summary>
        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(Convert(parameter));

        /// <summary>
        /// Execute does not check CanExecute first.
        /// </summary>
        public void Execute(object parameter) => _execute(Convert(parameter));

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        private static T Convert(object parameter)
        {
            if (parameter is T typed)
                return typed;
            // Null becomes default(T), for example 0 when T is int.
            if (parameter == null)
                return default;
            throw new ArgumentException($"The command takes a {typeof(T).Name}, not a {parameter.GetType().Name}", nameof(parameter));
        }
    }
}
