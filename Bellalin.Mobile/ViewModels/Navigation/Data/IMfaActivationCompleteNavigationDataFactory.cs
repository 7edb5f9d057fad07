/*
 * Makes MfaActivationCompleteNavigationData from a journey type and a completion type.
 */
namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    public interface IMfaActivationCompleteNavigationDataFactory
    {
        MfaActivationCompleteNavigationData CreateMfaActivationCompleteNavigationData(MfaJourneyType journeyType, MfaActivationCompletionType completionType);
    }
}
