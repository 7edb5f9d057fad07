/*
 * Implements IDateTimeProvider from the system clock; every call reads it again, so two calls can
 * differ.
 */
using System;

namespace Bellalin.Mobile.Application.Support.Date
{
    public class DateTimeProvider : IDateTimeProvider
    {
        public DateTime CurrentDateTimeUtc() => DateTime.UtcNow;

        public DateTime CurrentDateTimeLocal() => DateTime.Now;

        public DateTime CurrentDateLocal() => DateTime.Today;
    }
}
