namespace Bellalin.Mobile.Models.Results
{
    /// <summary>
    /// The outcome of an operation that yields data: ResultData when it succeeded, Error otherwise.
    /// </summary>
    public class Result<T> : Result
    {
        public Result()
        {
        }

        public Result(T data = default, Error error = null) : base(error)
        {
            ResultData = data;
        }

        public T ResultData { get; set; }
    }
}
