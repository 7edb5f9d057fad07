/*
 * Holds the fixed text for having no messages as a compile-time constant.
 */
namespace Bellalin.Mobile.Presentation.Droid.Mvx.Attributes
{
    public static class CommunicationCenterStrings
    {
        public const string EmptyStateMessage = "You have no messages";
    }
}
