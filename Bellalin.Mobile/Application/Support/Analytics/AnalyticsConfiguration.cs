namespace Bellalin.Mobile.Application.Support.Analytics
{
    /// <summary>
    /// The analytics section of app-config.json, read by the platform's analytics sink.
    /// </summary>
    public class AnalyticsConfiguration
    {
        /// <summary>
        /// The analytics property's application id (Adobe's environment file id).
        /// </summary>
        public string AppId { get; set; }
    }
}
