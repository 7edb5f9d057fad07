/*
 * Styles of a tappable detail row: plain, or drawn as a link.
 */
namespace Bellalin.Mobile.Presentation.Details.ViewModels
{
    public enum DetailsActionStyleType
    {
        Default,
        Link,
    }
}
