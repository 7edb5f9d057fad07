namespace Bellalin.Mobile.Models.Results
{
    /// <summary>
    /// Why an operation failed; the subclass says what kind of failure it was.
    /// </summary>
    public class Error
    {
        public Error()
        {
        }

        public Error(string message)
        {
            Message = message;
        }

        public string Message { get; set; }

        public override string ToString() => Message == null ? GetType().Name : $"{GetType().Name}: {Message}";
    }
}
