using Bellalin.Mobile.Models.Results;

namespace Bellalin.Mobile.Services
{
    /// <summary>
    /// What a call to the insurer's servers gave: its data, or the error (ConnectionError,
    /// ServerError, ...) when it failed.
    /// </summary>
    public class ServiceResult<T>
    {
        public ServiceResult(T resultData)
        {
            ResultData = resultData;
        }

        public ServiceResult(Error error)
        {
            Error = error;
        }

        public T ResultData { get; }

        public Error Error { get; }
    }
}
