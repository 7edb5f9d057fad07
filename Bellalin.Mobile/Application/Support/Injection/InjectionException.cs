using System;

namespace Bellalin.Mobile.Application.Support.Injection
{
    /// <summary>
    /// Thrown when the container cannot register, resolve or build a type.
    /// </summary>
    public class InjectionException : Exception
    {
        public InjectionException(string message)
            : base(message)
        {
        }

        public InjectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
