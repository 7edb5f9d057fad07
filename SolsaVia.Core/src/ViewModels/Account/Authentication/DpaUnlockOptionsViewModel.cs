/*
 * Builds the DPA unlock options page from element sections produced by a named operation.
 * CreateElements reads the DpaUnlockNavigationData, turns its product type into an analytics
 * context dictionary and reports the page view with it. It hands that same dictionary to the
 * command creator for both the onward-journey command and the policy-questions web command. The
 * two commands go into a DpaUnlockOperationModel, which is passed to the operation resolved by the
 * key "DpaUnlockOptionsOperation", and that operation returns the sections shown.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Models.Policy;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Analytics;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using SolsaVia.Core.Commands;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.NavigationData;
using Bellalin.Mobile.ViewModels.Navigation;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    public class DpaUnlockOptionsViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// Header image for the options card, loaded from embedded resources using the path from
        /// the unlock resources; set once in the constructor.
        /// </summary>
        public ImageData ImageData;

        /// <summary>
        /// Rebuilt on each CreateElements call; the same instance goes to the page report and to
        /// both commands.
        /// </summary>
        private IDictionary<string, object> _productAdditionalData;

        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;
        private readonly IDpaUnlockCommandCreator _dpaUnlockCommandCreator;
        private readonly ILazyResolver<IElementSectionViewModelOperation<DpaUnlockOperationModel>> _resolver;

        private readonly IDpaUnlockResources _dpaUnlockResources;

        public override string Title => _dpaUnlockResources.Title;

        public DpaUnlockOptionsViewModel(IAnalyticsTracker analyticsTracker,
                                         IDpaUnlockCommandCreator dpaUnlockCommandCreator,
                                         ILazyResolver<IElementSectionViewModelOperation<DpaUnlockOperationModel>> resolver,
                                         IDpaUnlockResources dpaUnlockResources,
                                         IWebNavigator webNavigator)
        {
            _analyticsTracker = analyticsTracker;
            _dpaUnlockCommandCreator = dpaUnlockCommandCreator;
            _resolver = resolver;
            _dpaUnlockResources = dpaUnlockResources;
            _webNavigator = webNavigator;
            ImageData = new ImageData(ImageSource.EmbeddedResources, _dpaUnlockResources.UnlockOptionsCardHeaderImagePath);
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // Read here rather than in ViewIsInitializing, so the product type and commands are
            // taken from the context each time sections are built.
            var dpaNavigationData = this.GetNavigationContext<DpaUnlockNavigationData>();
            _productAdditionalData = new Dictionary<string, object>
            {
                { Bellalin.Mobile.Application.Support.Analytics.TagResources.ContextKeys.ProductTypeKey, dpaNavigationData.ProductType }
            };

            _analyticsTracker.ReportAppState(DpaUnlockTags.DpaUnlockOptionsPageTag, _productAdditionalData);

            // The onward command receives the navigation data and the analytics context; the
            // policy-questions command receives the web navigator in place of the navigation data.
            var nextViewModelOperationAction = _dpaUnlockCommandCreator.CreateDpaUnlockOnwardJourneyCommand(_productAdditionalData, dpaNavigationData);
            var unlockPolicyActionCommand = _dpaUnlockCommandCreator.CreateDpaUnlockPolicyWithQuestionsCommand(_productAdditionalData, _webNavigator);

            // The string key selects which registered operation builds the sections; the resolver
            // is only asked for it here.
            var resolver = _resolver.Resolve("DpaUnlockOptionsOperation");

            return resolver.CreateElementSections(new DpaUnlockOperationModel
            {
                ContinueAction = nextViewModelOperationAction,
                UnlockPolicyQuestionsAction = unlockPolicyActionCommand
            });
        }
    }
}
