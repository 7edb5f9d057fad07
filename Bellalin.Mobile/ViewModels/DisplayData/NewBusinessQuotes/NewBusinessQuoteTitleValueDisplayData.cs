/*
 * Immutable title and value pair for a quote screen; both strings are fixed by the constructor.
 */
namespace Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes
{
    public class NewBusinessQuoteTitleValueDisplayData : BaseDisplayData
    {
        public NewBusinessQuoteTitleValueDisplayData(string title, string value)
        {
            Title = title;
            Value = value;
        }

        public string Title { get; }

        public string Value { get; }
    }
}
