namespace Bellalin.Mobile.Components.Charts
{
    /// <summary>
    /// Holds the chart library's licence key for the chart views. No key is shipped, so the charts
    /// stay unlicensed: the check belongs to the chart views, not to the app's start.
    /// </summary>
    public static class ChartComponent
    {
        public static string LicenseKey { get; private set; }

        public static void Initialize(string licenseKey)
        {
            LicenseKey = licenseKey;
        }
    }
}
