/*
 * Shows the MFA help page for whichever journey opened it, driven wholly by the encoded
 * MfaHelpNavigationData it receives. GetHelpNavigationData decodes that data once and caches it.
 * Initialization, Close, element creation and the call handler all read the cached copy to pick
 * their analytics tags, help text and phone number. CreateElements passes the help text, and a
 * phone number paired with a call command, to a resolved operation that builds the sections.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    public class MfaHelpViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// The title comes from the resources, not the navigation data, so it is the same for every
        /// journey.
        /// </summary>
        public override string Title => _mfaResources.NeedHelp;

        /// <summary>
        /// A cache filled on the first call to GetHelpNavigationData; it is never cleared, so later
        /// changes to NavigationData are not seen.
        /// </summary>
        private MfaHelpNavigationData _helpNavigationData;
        private readonly ILazyResolver<IElementSectionViewModelOperation<MfaHelpOperationModel>> _mfaHelpOperationResolver;
        private readonly IMfaResources _mfaResources;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IDeviceInfo _deviceInfo;

        public MfaHelpViewModel(
            ILazyResolver<IElementSectionViewModelOperation<MfaHelpOperationModel>> mfaHelpOperationResolver,
            IMfaResources mfaResources,
            IAnalyticsTracker analyticsTracker,
            IConfirmationDialer confirmationDialer,
            IDeviceInfo deviceInfo ) : base()
        {
            _mfaHelpOperationResolver = mfaHelpOperationResolver;
            _mfaResources = mfaResources;
            _analyticsTracker = analyticsTracker;
            _confirmationDialer = confirmationDialer;
            _deviceInfo = deviceInfo;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            MfaHelpNavigationData helpNavigationData = GetHelpNavigationData();
            // The page tag is reported each time the view initializes, and it depends on the
            // journey that built the navigation data.
            _analyticsTracker.ReportAppState(helpNavigationData.PageTag);
        }

        public void Close()
        {
            MfaHelpNavigationData helpNavigationData = GetHelpNavigationData();
            _analyticsTracker.ReportUserAction(helpNavigationData.CloseButtonTag);

            // Close pops one page and so returns to whichever page opened help, unlike the
            // deactivation pages, which target settings.
            SimpleNavigator.Pop();
        }

        /// <summary>
        /// The ??= style caches the first decode: the first caller pays for DecodeFromDictionary,
        /// and every later caller gets the same instance.
        /// </summary>
        private MfaHelpNavigationData GetHelpNavigationData() =>
            _helpNavigationData ?? (_helpNavigationData = NavigationData.DecodeFromDictionary<MfaHelpNavigationData>());

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            MfaHelpNavigationData helpNavigationData = GetHelpNavigationData();

            MfaHelpOperationModel mfaHelpOperationModel = new MfaHelpOperationModel
            {
                BodyText = helpNavigationData.BodyText,
                PhoneNumberData = (helpNavigationData.PhoneNumber, new NonMvvmCrossAsyncCommand(DoCall))
            };
            IList<ElementSectionViewModel> elementSectionViewModels =
                _mfaHelpOperationResolver
                    .Resolve("MfaHelpOperation")
                    .CreateElementSections(mfaHelpOperationModel);
            return elementSectionViewModels;
        }

        private Task DoCall()
        {
            MfaHelpNavigationData helpNavigationData = GetHelpNavigationData();

            // The call tap is reported even when the dial below is skipped.
            _analyticsTracker.ReportUserAction(helpNavigationData.CallButtonTag);
            // Dialing is skipped only when both conditions hold: an Android phone or any iOS
            // device dials, and only an Android tablet does not.
            if (!(_deviceInfo.DeviceIdiom == DeviceIdiom.Tablet && _deviceInfo.Platform == Platform.Android))
            {
                // Calling does not work on at least some Android tablets 
                _confirmationDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = helpNavigationData.PhoneNumber });
            }
            return Task.CompletedTask;
        }
    }
}
