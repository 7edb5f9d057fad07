/*
 * Reuses the start screen's behaviour unchanged under a separate type, so navigation can target it
 * on its own; the verify screen's change action goes back to this type when the journey is
 * Settings.
 */
using System.Diagnostics.CodeAnalysis;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    [ExcludeFromCodeCoverage]
    public class MfaActivationSettingsStartViewModel : MfaActivationStartViewModel
    {
        public MfaActivationSettingsStartViewModel(
            ILazyResolver<IElementSectionViewModelOperation<MfaActivationStartOperationModel>> mfaActivationStartOperationResolver,
            IMfaResources resources, IAnalyticsTracker analyticsTracker) : base(mfaActivationStartOperationResolver, resources, analyticsTracker)
        {
        }
    }
}
