namespace Bellalin.Mobile.Models.Results
{
    /// <summary>
    /// The outcome of an operation: Error is null when it succeeded.
    /// </summary>
    public class Result
    {
        public Result()
        {
        }

        public Result(Error error)
        {
            Error = error;
        }

        public Error Error { get; set; }

        public bool IsSuccess => Error == null;
    }
}
