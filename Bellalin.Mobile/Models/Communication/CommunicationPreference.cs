namespace Bellalin.Mobile.Models.Communication
{
    /// <summary>
    /// How one kind of document is sent: online (paperless) or by post; null while not chosen.
    /// </summary>
    public class CommunicationPreference
    {
        public string DocumentType { get; set; }

        public bool? IsPaperless { get; set; }
    }
}
