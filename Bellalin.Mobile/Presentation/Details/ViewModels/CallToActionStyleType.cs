/*
 * Names the visual styles a call-to-action button can take.
 */
namespace Bellalin.Mobile.Presentation.Details.ViewModels
{
    public enum CallToActionStyleType
    {
        Primary,
        Tertiary,
        Link,
        Orange,
        BlueOnWhiteRounded,
        ButtonGreyFilled,
    }
}
