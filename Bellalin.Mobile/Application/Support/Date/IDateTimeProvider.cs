using System;

namespace Bellalin.Mobile.Application.Support.Date
{
    /// <summary>
    /// The current time, injectable so that date rules can be tested.
    /// </summary>
    public interface IDateTimeProvider
    {
        DateTime CurrentDateTimeUtc();

        DateTime CurrentDateTimeLocal();

        /// <summary>
        /// Today, local time, at midnight.
        /// </summary>
        DateTime CurrentDateLocal();
    }
}
