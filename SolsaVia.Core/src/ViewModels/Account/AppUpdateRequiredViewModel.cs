/*
 * Drives a forced-update screen whose analytics tags arrive through navigation data. The tags are
 * decoded from the navigation dictionary on first use and then cached, and the page tag is
 * reported as an app state when the view initializes. The screen's elements come from a lazily
 * resolved section operation, looked up by a string key. That operation receives a model whose
 * update command reports the button tag and then opens the app store journey for this app.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Models.Apps;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.Services.AppStore;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Account
{
    /// <summary>
    /// Analytics tags supplied by the navigating code: PageTag is reported when the page
    /// initializes, and UpdateNowButtonTag when the update button is tapped.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class AppUpdateRequiredNavigationData
    {
        public string PageTag { get; set; }
        public string UpdateNowButtonTag { get; set; }
    }

    public class AppUpdateRequiredViewModel : BaseSolsaViaElementBasedViewModel
    {
        private AppUpdateRequiredNavigationData _appUpdateRequiredNavigationData;

        private readonly IAppUpdateRequiredResources _resources;
        private readonly ILazyResolver<IElementSectionViewModelOperation<AppUpdateRequiredOperationModel>> _operationResolver;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IAppStoreService _appStoreService;

        public override string Title => _resources.Title;

        public AppUpdateRequiredViewModel(IAppUpdateRequiredResources resources,
            ILazyResolver<IElementSectionViewModelOperation<AppUpdateRequiredOperationModel>> operationResolver, IAnalyticsTracker analyticsTracker,
            IAppStoreService appStoreService)
        {
            _resources = resources;
            _operationResolver = operationResolver;
            _analyticsTracker = analyticsTracker;
            _appStoreService = appStoreService;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            var navData = GetAppUpdateRequiredNavigationData();
            _analyticsTracker.ReportAppState(navData.PageTag, null);
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            var operationModel = new AppUpdateRequiredOperationModel
            {
                UpdateNowCommand = new NonMvvmCrossAsyncCommand<string>(OnUpdateNow)
            };

            // The operation is resolved by the key "AppUpdateRequiredOperation" each time the
            // elements are built, and the sections it returns carry the command wired to
            // OnUpdateNow.
            return _operationResolver.Resolve("AppUpdateRequiredOperation")
                .CreateElementSections(operationModel);
        }

        /// <summary>
        /// The string argument is ignored. The button tag is reported only when PageTag is
        /// non-null, and the app store journey starts in every case.
        /// </summary>
        private Task OnUpdateNow(string anything)
        {
            var navData = GetAppUpdateRequiredNavigationData();
            if (navData.PageTag != null)
            {
                _analyticsTracker.ReportUserAction(navData.UpdateNowButtonTag, null);
            }

            _appStoreService.StartAppStoreJourney(MobileApp.SolsaVia);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Decodes on first use and stores the result, so later calls reuse the same object; a null
        /// decode result would be decoded again on the next call.
        /// </summary>
        private AppUpdateRequiredNavigationData GetAppUpdateRequiredNavigationData() => _appUpdateRequiredNavigationData ??
                                                                                        (_appUpdateRequiredNavigationData = NavigationData.DecodeFromDictionary<AppUpdateRequiredNavigationData>());
    }
}
