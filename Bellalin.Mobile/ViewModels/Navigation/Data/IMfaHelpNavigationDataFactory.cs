/*
 * Makes the Mfa help screen's navigation data for a journey type.
 */
namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    public interface IMfaHelpNavigationDataFactory
    {
        MfaHelpNavigationData CreateHelpNavigationData(MfaJourneyType journeyType);
    }
}
