/*
 * Creates a new token source on each call that cancels itself after timeoutSeconds; zero cancels
 * it at once.
 */
using System;
using System.Threading;

namespace Bellalin.Mobile.Repositories
{
    public class CancellationTokenSourceProvider : ICancellationTokenSourceProvider
    {
        public CancellationTokenSource GetCancellationTokenSource(int timeoutSeconds)
        {
            return new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds));
        }
    }
}
