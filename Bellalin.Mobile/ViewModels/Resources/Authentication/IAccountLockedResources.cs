/*
 * Declares the read-only texts of the account-locked screen: its headings, a contact number with a
 * recording note, opening hours by day, and a log-out label.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Authentication
{
    public interface IAccountLockedResources
    {
        string AccountLockedTitle { get; }

        string AccountLockedHeader { get; }

        string AccountLockedDescription { get; }

        string AccountLockedPhoneNumber { get; }

        string AccountLockedMightBeRecordedText { get; }

        string AccountLockedWeekdaysTitle { get; }

        string AccountLockedWeekdaysTimes { get; }

        string AccountLockedSaturdayTitle { get; }

        string AccountLockedSaturdayTimes { get; }

        string AccountLockedSundayTitle { get; }

        string AccountLockedSundayTimes { get; }

        string LogoutTitle { get; }
    }
}
