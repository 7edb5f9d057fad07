/*
 * Implements IAccountHelpResources by forwarding each property to the member of the same name on
 * AccountHelpResourcesStrings. Each getter is expression-bodied, so the lookup runs again on every
 * read and this class keeps no copy of any text.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Help
{
    /// <summary>
    /// The framework's texts for IAccountHelpResources, from the AccountHelpResourcesStrings string table.
    /// </summary>
    public class AccountHelpResources : IAccountHelpResources
    {
        public string Title => AccountHelpResourcesStrings.Title;

        public string Description => AccountHelpResourcesStrings.Description;

        public string ContactInfo => AccountHelpResourcesStrings.ContactInfo;

        public string ContactNumber => AccountHelpResourcesStrings.ContactNumber;

        /// <summary>
        /// Label and value members come in pairs, one pair each for weekdays, Saturday and Sunday.
        /// </summary>
        public string WeekDayLabel => AccountHelpResourcesStrings.WeekDayLabel;

        public string WeekDayValue => AccountHelpResourcesStrings.WeekDayValue;

        public string WeekendSaturdayLabel => AccountHelpResourcesStrings.WeekendSaturdayLabel;

        public string WeekendSaturdayValue => AccountHelpResourcesStrings.WeekendSaturdayValue;

        public string WeekendSundayLabel => AccountHelpResourcesStrings.WeekendSundayLabel;

        public string WeekendSundayValue => AccountHelpResourcesStrings.WeekendSundayValue;
    }
}
