using System;
using System.Reactive.Disposables;

namespace Bellalin.Mobile.Application.Support.Extensions
{
    public static class DisposableExtensions
    {
        /// <summary>
        /// Disposes when there is something to dispose; a null reference or one that was already
        /// disposed (ObjectDisposedException) is ignored, so it is safe to call repeatedly.
        /// </summary>
        public static void TryDispose(this IDisposable disposable)
        {
            if (disposable == null)
            {
                return;
            }

            try
            {
                disposable.Dispose();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Hands the disposable to the composite, which disposes it together with the others (or
        /// at once, if the composite is already disposed). Returns the same disposable.
        /// </summary>
        public static T DisposeWith<T>(this T disposable, CompositeDisposable compositeDisposable) where T : IDisposable
        {
            if (compositeDisposable == null) throw new ArgumentNullException(nameof(compositeDisposable));
            if (disposable != null)
            {
                compositeDisposable.Add(disposable);
            }

            return disposable;
        }
    }
}
