namespace Bellalin.Mobile.Services.Content
{
    /// <summary>
    /// Names a piece of CMS content: its identifier within an area, its version and locale.
    /// </summary>
    public class ContentDescription
    {
        public ContentDescription(string identifier, string area, string version, string locale)
        {
            Identifier = identifier;
            Area = area;
            Version = version;
            Locale = locale;
        }

        public string Identifier { get; }

        public string Area { get; }

        public string Version { get; }

        public string Locale { get; }
    }
}
