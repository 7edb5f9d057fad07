/*
 * Carries only the journey type that an activation start screen opens with.
 */
namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    public class MfaActivationStartNavigationData
    {
        public MfaJourneyType JourneyType { get; set; }
    }
}
