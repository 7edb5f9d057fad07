/*
 * Holds API settings: the default request timeout, in seconds.
 */
namespace Bellalin.Mobile.Application.Support.Configuration.Models
{
    public class ApiConfiguration
    {
        public int DefaultTimeoutSeconds { get; set; }
    }
}
