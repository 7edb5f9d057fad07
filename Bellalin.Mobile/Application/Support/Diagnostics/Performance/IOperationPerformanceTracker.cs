namespace Bellalin.Mobile.Application.Support.Diagnostics.Performance
{
    /// <summary>
    /// Times named operations: the time between OperationStarted and OperationEnded of the same
    /// name is reported. Ending an operation that was not started reports nothing.
    /// </summary>
    public interface IOperationPerformanceTracker
    {
        void OperationStarted(string operationName);

        void OperationEnded(string operationName);
    }
}
