using System;
using System.Net.Http;

namespace Bellalin.Mobile.Components.Http.Droid.Connection
{
    /// <summary>
    /// Tells whether an exception thrown by the HTTP stack means the network is unreachable (no
    /// connection, name lookup or connect failure, timeout) rather than a server's answer.
    /// </summary>
    public class DroidNativeHttpErrorHandler
    {
        public bool IsConnectivityError(Exception exception)
        {
            for (var e = exception; e != null; e = e.InnerException)
            {
                if (e is System.Net.Sockets.SocketException || e is TimeoutException || e is System.Threading.Tasks.TaskCanceledException)
                    return true;
                if (e is HttpRequestException request && request.StatusCode == null && request.InnerException == null)
                    return true;
            }
            return false;
        }
    }
}
