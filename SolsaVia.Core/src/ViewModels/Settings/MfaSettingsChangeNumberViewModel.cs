/*
 * Wraps a child view model for the screen that changes the phone number used for multi-factor
 * sign-in, supplying a title from the MFA resources and analytics. Initialisation reports the page
 * as an app state. SetUp passes the child a callback, and the child decides when to invoke it.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Validation;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.ViewModels.Settings;
using SolsaVia.Core.ViewModels.Account.Authentication;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Settings
{
    public class MfaSettingsChangeNumberViewModel : BaseSolsaViaViewModel
    {
        private readonly IMfaResources _mfaResources;

        public string Title => _mfaResources.ChangeNumberTitle;

        public IMfaSettingsChangeNumberChildViewModel ChildViewModel { get; }

        public MfaSettingsChangeNumberViewModel(IMfaSettingsChangeNumberChildViewModel childViewModel,
            IMfaResources mfaResources, IAnalyticsTracker analyticsTracker) : base(analyticsTracker)
        {
            _mfaResources = mfaResources;
            ChildViewModel = childViewModel;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(MfaTags.MfaSettingsChangeNumberPageTag);
        }

        /// <summary>
        /// Until SetUp runs the child has no callback, so contact actions taken before then are not
        /// reported. Each call passes the same private method.
        /// </summary>
        public void SetUp() => ChildViewModel.SetUp(ContactActionCallback);

        private void ContactActionCallback() => AnalyticsTracker.ReportUserAction(MfaTags.MfaSettingsChangeNumberPhoneNumberAction);
    }
}
