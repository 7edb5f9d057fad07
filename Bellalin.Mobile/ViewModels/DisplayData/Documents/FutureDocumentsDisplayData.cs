/*
 * Tappable documents-list row that carries only a title; its tap command is set after
 * construction.
 */
namespace Bellalin.Mobile.ViewModels.DisplayData.Documents
{
    public class FutureDocumentsDisplayData : BaseTappableDisplayData
    {
        public FutureDocumentsDisplayData(string title)
        {
            Title = title;
        }

        public string Title { get; }
    }
}
