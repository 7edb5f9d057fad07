namespace Bellalin.Mobile.Application.Support.Configuration.Secure.Models
{
    /// <summary>
    /// The Qualtrics survey project the app reports to.
    /// </summary>
    public class QualtricsConfiguration
    {
        public string BrandId { get; set; }

        public string ZoneId { get; set; }

        public string InterceptId { get; set; }
    }
}
