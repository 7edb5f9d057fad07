using System.Threading;

namespace Bellalin.Mobile.Repositories
{
    public interface ICancellationTokenSourceProvider
    {
        /// <summary>
        /// A new source that cancels itself once the timeout has passed.
        /// </summary>
        CancellationTokenSource GetCancellationTokenSource(int timeoutSeconds);
    }
}
