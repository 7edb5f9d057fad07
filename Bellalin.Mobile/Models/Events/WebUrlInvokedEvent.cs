namespace Bellalin.Mobile.Models.Events
{
    /// <summary>
    /// A web address of the insurer's site opened the app (e.g. a password reset e-mail link).
    /// </summary>
    public class WebUrlInvokedEvent
    {
        public WebUrlInvokedEvent(string url)
        {
            Url = url;
        }

        public string Url { get; }
    }
}
