/*
 * Kinds of information section; DetailsInformationSectionViewModel.SectionType holds one per
 * section.
 */
namespace Bellalin.Mobile.Presentation.Details.ViewModels.Information
{
    public enum DetailsInformationSectionType
    {
        Default,
        Clickable,
        Expander,
        Information,
        InformationItems,
        PolicyDetails,
        Tappable,
    }
}
