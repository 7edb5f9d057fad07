/*
 * Layouts an information row can take; DetailsInformationItemViewModel.ItemType selects one per
 * row.
 */
namespace Bellalin.Mobile.Presentation.Details.ViewModels.Information
{
    public enum DetailsInformationItemType
    {
        Name,
        KeyValue,
        CombinedTitleValue,
        CustomLink,
        Header,
        InformationCloud,
        ListItemDarkRedText,
        ListItemWithTemplatedButton,
        SuperTitle,
        TwoLineText,
    }
}
