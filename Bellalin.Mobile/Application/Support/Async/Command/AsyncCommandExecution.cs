namespace Bellalin.Mobile.Application.Support.Async.Command
{
    /// <summary>
    /// What an async command does when it is executed again.
    /// </summary>
    public enum AsyncCommandExecution
    {
        /// <summary>
        /// Every execution runs, each after the previous one has finished (the default).
        /// </summary>
        MultipleTimes,

        /// <summary>
        /// An execution asked for while one is running is dropped.
        /// </summary>
        ExecuteIfNotAlreadyExecuting,

        /// <summary>
        /// Every execution runs at once, alongside any running ones.
        /// </summary>
        Parallel,

        /// <summary>
        /// Only the first execution runs; later ones are dropped until ResetExecution.
        /// </summary>
        SingleInstance
    }
}
