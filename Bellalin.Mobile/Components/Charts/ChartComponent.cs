using System;

namespace Bellalin.Mobile.Components.Charts
{
    /// <summary>
    /// Set up once at app start, before any chart is drawn.
    /// </summary>
    public static class ChartComponent
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// The key is the chart library's licence, handed to it by the platform's chart views; here
        /// it is only required to be given.
        /// </summary>
        public static void Initialize(string licenseKey)
        {
            if (string.IsNullOrEmpty(licenseKey)) throw new ArgumentNullException(nameof(licenseKey));
            LicenseKey = licenseKey;
            IsInitialized = true;
        }

        public static string LicenseKey { get; private set; }
    }
}
