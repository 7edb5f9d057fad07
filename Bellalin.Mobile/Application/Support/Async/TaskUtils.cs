using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Support.Async
{
    public static class TaskUtils
    {
        /// <summary>
        /// Turns a synchronous action into the task-returning delegate that async commands and
        /// callbacks take; the action runs when the delegate is invoked.
        /// </summary>
        public static Func<Task> CompletedTaskFromAction(Action action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            return () =>
            {
                action();
                return Task.CompletedTask;
            };
        }

        public static Func<T, Task> CompletedTaskFromAction<T>(Action<T> action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            return value =>
            {
                action(value);
                return Task.CompletedTask;
            };
        }

        public static Func<T1, T2, Task> CompletedTaskFromAction<T1, T2>(Action<T1, T2> action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            return (first, second) =>
            {
                action(first, second);
                return Task.CompletedTask;
            };
        }
    }
}
