namespace Bellalin.Mobile.Application.Support.Configuration.Models
{
    /// <summary>
    /// Where the insurer's servers are: the web site, the content (images, CMS) host and the API.
    /// </summary>
    public class ServerConfiguration
    {
        public string BaseUrl { get; set; }

        public string ContentBaseUrl { get; set; }

        public ApiConfiguration Api { get; set; }
    }
}
