/*
 * How an information section's header behaves: static or expandable.
 */
namespace Bellalin.Mobile.Presentation.Details.ViewModels.Information
{
    public enum DetailsInformationSectionHeaderType
    {
        Default,
        Expandable,
        ExpandableUsingOneHeader,
    }
}
