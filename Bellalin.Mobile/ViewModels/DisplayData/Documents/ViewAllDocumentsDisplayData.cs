/*
 * Tappable documents-list row with a title; its tap command is assigned after construction.
 */
namespace Bellalin.Mobile.ViewModels.DisplayData.Documents
{
    public class ViewAllDocumentsDisplayData : BaseTappableDisplayData
    {
        public ViewAllDocumentsDisplayData(string title)
        {
            Title = title;
        }

        public string Title { get; }
    }
}
