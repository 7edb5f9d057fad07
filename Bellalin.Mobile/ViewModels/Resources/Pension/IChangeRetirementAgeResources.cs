/*
 * Title and body texts for confirming an exit from changing retirement age.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    public interface IChangeRetirementAgeResources
    {
        string ExitConfirmationTitle { get; }

        string ExitConfirmationText { get; }
    }
}
