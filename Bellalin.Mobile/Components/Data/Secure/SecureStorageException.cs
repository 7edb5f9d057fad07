using System;

namespace Bellalin.Mobile.Components.Data.Secure
{
    /// <summary>
    /// The platform's secure storage (e.g. the key store holding the data store key) failed; the
    /// cause is the inner exception.
    /// </summary>
    public class SecureStorageException : Exception
    {
        public SecureStorageException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
