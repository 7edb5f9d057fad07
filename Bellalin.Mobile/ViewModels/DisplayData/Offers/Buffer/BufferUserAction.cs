namespace Bellalin.Mobile.ViewModels.DisplayData.Offers.Buffer
{
    /// <summary>
    /// An action of an offer page: its button title, the quote journey it opens and the source code
    /// sent with it.
    /// </summary>
    public class BufferUserAction
    {
        public string Title { get; set; }

        public string Uri { get; set; }

        public string SourceCode { get; set; }
    }
}
