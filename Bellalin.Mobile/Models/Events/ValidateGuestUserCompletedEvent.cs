/*
 * No members; signals only that guest user validation completed.
 */
namespace Bellalin.Mobile.Models.Events
{
    public class ValidateGuestUserCompletedEvent
    {
    }
}
