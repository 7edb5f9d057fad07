/*
 * Read-only account help texts: a title, a description, contact details, and label and value pairs
 * for weekday, Saturday and Sunday entries.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Help
{
    public interface IAccountHelpResources
    {
        string Title { get; }

        string Description { get; }

        string ContactInfo { get; }

        string ContactNumber { get; }

        string WeekDayLabel { get; }

        string WeekDayValue { get; }

        string WeekendSaturdayLabel { get; }

        string WeekendSaturdayValue { get; }

        string WeekendSundayLabel { get; }

        string WeekendSundayValue { get; }
    }
}
