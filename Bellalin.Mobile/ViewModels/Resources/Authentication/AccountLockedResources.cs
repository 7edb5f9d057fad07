/*
 * Supplies the account-locked screen's texts. Each IAccountLockedResources property forwards to
 * the entry of the same name in the AccountLockedResourcesStrings table.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Authentication
{
    /// <summary>
    /// The framework's texts for IAccountLockedResources, from the AccountLockedResourcesStrings string table.
    /// </summary>
    public class AccountLockedResources : IAccountLockedResources
    {
        /// <summary>
        /// Every getter is expression-bodied, so nothing is cached here and each read goes back to
        /// the table.
        /// </summary>
        public string AccountLockedTitle => AccountLockedResourcesStrings.AccountLockedTitle;

        public string AccountLockedHeader => AccountLockedResourcesStrings.AccountLockedHeader;

        public string AccountLockedDescription => AccountLockedResourcesStrings.AccountLockedDescription;

        /// <summary>
        /// The phone number is whatever string the table holds; nothing here builds or checks its
        /// format.
        /// </summary>
        public string AccountLockedPhoneNumber => AccountLockedResourcesStrings.AccountLockedPhoneNumber;

        public string AccountLockedMightBeRecordedText => AccountLockedResourcesStrings.AccountLockedMightBeRecordedText;

        public string AccountLockedWeekdaysTitle => AccountLockedResourcesStrings.AccountLockedWeekdaysTitle;

        public string AccountLockedWeekdaysTimes => AccountLockedResourcesStrings.AccountLockedWeekdaysTimes;

        public string AccountLockedSaturdayTitle => AccountLockedResourcesStrings.AccountLockedSaturdayTitle;

        public string AccountLockedSaturdayTimes => AccountLockedResourcesStrings.AccountLockedSaturdayTimes;

        public string AccountLockedSundayTitle => AccountLockedResourcesStrings.AccountLockedSundayTitle;

        public string AccountLockedSundayTimes => AccountLockedResourcesStrings.AccountLockedSundayTimes;

        /// <summary>
        /// The only member without the AccountLocked prefix. It still maps to the table entry of
        /// the same name.
        /// </summary>
        public string LogoutTitle => AccountLockedResourcesStrings.LogoutTitle;
    }
}
