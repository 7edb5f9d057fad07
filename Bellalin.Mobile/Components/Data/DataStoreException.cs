using System;

namespace Bellalin.Mobile.Components.Data
{
    /// <summary>
    /// A read or write of the local data store failed.
    /// </summary>
    public class DataStoreException : Exception
    {
        public DataStoreException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
