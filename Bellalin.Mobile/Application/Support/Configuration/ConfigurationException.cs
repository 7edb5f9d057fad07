/*
 * Raised when a configuration source or section cannot be found, parsed or converted; the second
 * constructor keeps the underlying cause.
 */
using System;

namespace Bellalin.Mobile.Application.Support.Configuration
{
    public class ConfigurationException : Exception
    {
        public ConfigurationException(string message)
            : base(message)
        {
        }

        public ConfigurationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
