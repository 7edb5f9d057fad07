/*
 * Provides two abstract bases for product detail screens. BaseDetailsViewModelCreator supplies
 * factories for the header, the call-to-action block, information sections and items, plus a
 * fallback information model; header creation is delegated to an injected creator.
 * BaseDetailViewModel is the screen itself. SetUp takes the policy number from the navigation
 * context and passes it to the subclass's InitializeDisplayModel, which builds the DisplayModel.
 * The screen also builds call-to-action items and opens links in the in-app browser. The
 * navigation context must carry a PolicyNumberNavigationData before SetUp is called.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Details.ViewModels.Header;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Details.ViewModels.Status;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Header;
using SolsaVia.Core.Commands;
using SolsaVia.Core.Constants;
using SolsaVia.Core.Models.DisplayData;
using SolsaVia.Core.StringResources;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.Products.Detail
{
    /// <summary>
    /// Unlike the section helpers in BaseDetailsInformationViewModelCreator, the fallback model
    /// built here carries no accessibility identifiers.
    /// </summary>
    public abstract class BaseDetailsViewModelCreator
    {
        /// <summary>
        /// The only dependency; it is used solely by CreateHeaderViewModel.
        /// </summary>
        private readonly IProductDetailsHeaderViewModelCreator _headerViewModelCreator;

        protected BaseDetailsViewModelCreator(IProductDetailsHeaderViewModelCreator headerViewModelCreator)
        {
            _headerViewModelCreator = headerViewModelCreator;
        }

        /// <summary>
        /// Passes the validity state through unchanged, so the header reflects the policy state as
        /// the injected creator decides.
        /// </summary>
        protected DetailsHeaderViewModel CreateHeaderViewModel(string title,
                                                               string imageName,
                                                               PolicyValidityState validityState) =>
            _headerViewModelCreator.Create(title, imageName, validityState);

        /// <summary>
        /// Initialize is called with the caller's list before the model is returned, so callers
        /// always receive an initialised call-to-action model.
        /// </summary>
        protected DetailsCallToActionViewModel CreateCallToActionViewModel(IList<BaseDetailsCallToActionItemViewModel> callToActions)
        {
            var viewModel = new DetailsCallToActionViewModel();
            viewModel.Initialize(callToActions);

            return viewModel;
        }

        /// <summary>
        /// The click command defaults to null when not supplied.
        /// </summary>
        protected DetailsInformationSectionViewModel CreateInformationSectionViewModel(DetailsInformationSectionType sectionType,
                                                                                       DetailsInformationSectionHeaderViewModel headerViewModel,
                                                                                       IList<DetailsInformationItemViewModel> informationItems,
                                                                                       IAsyncCommand sectionClickedCommand = null) =>
            new DetailsInformationSectionViewModel
            {
                Header = headerViewModel,
                InformationItems = informationItems,
                SectionType = sectionType,
                SectionClickedCommand = sectionClickedCommand
            };

        protected DetailsInformationSectionHeaderViewModel CreateInformationSectionHeaderViewModel(string title) =>
            new DetailsInformationSectionHeaderViewModel
            {
                Title = title,
            };

        /// <summary>
        /// By default the item type is Name and the item has no accessibility identifiers.
        /// </summary>
        protected DetailsInformationItemViewModel CreateInformationItemViewModel(string title,
                                                                                 string value,
                                                                                 DetailsInformationItemAccessibilityIdentifiers accessibilityIdentifiers = null,
                                                                                 DetailsInformationItemType itemType = DetailsInformationItemType.Name) =>
            new DetailsInformationItemViewModel
            {
                Title = title,
                Value = value,
                ItemType = itemType,
                AccessibilityIdentifiers = accessibilityIdentifiers
            };

        /// <summary>
        /// Prefix "P1" with title "Cover" and value "Full" gives "P1 Cover" and "P1 Full".
        /// </summary>
        protected DetailsInformationItemAccessibilityIdentifiers CreateInformationItemAccessibilityIdentifiers(string prefixIdentifier,
                                                                                                               string titleIdentifier,
                                                                                                               string valueIdentifier) =>
            new DetailsInformationItemAccessibilityIdentifiers
            {
                TitleIdentifier = $"{prefixIdentifier} {titleIdentifier}",
                ValueIdentifier = $"{prefixIdentifier} {valueIdentifier}"
            };

        /// <summary>
        /// Returns one Policy details section holding a single item built from TitleOne and
        /// ValueOne, with no accessibility identifiers. policyNumber must not be null.
        /// </summary>
        protected DetailsInformationViewModel GetInsufficientInformation(ProductDisplayDataItem policyNumber)
        {
            var headerViewModel = new DetailsInformationSectionHeaderViewModel()
            {
                Title = ProductDetailStrings.PolicyDetails
            };
            var informationItemsList = new List<DetailsInformationItemViewModel>()
            {
                CreateInformationItemViewModel(policyNumber.TitleOne, policyNumber.ValueOne)
            };
            return new DetailsInformationViewModel()
            {
                Sections = new List<DetailsInformationSectionViewModel>()
                {
                    CreateInformationSectionViewModel(DetailsInformationSectionType.PolicyDetails, headerViewModel, informationItemsList)
                }
            };
        }

        /// <summary>
        /// Sets the title only when both the status model and its progress model exist; otherwise
        /// the call does nothing.
        /// </summary>
        protected void AddProgressTitle(DetailsStatusViewModel statusViewModel, string title)
        {
            if (statusViewModel?.ProgressViewModel != null)
            {
                statusViewModel.ProgressViewModel.Title = title;
            }
        }
    }

    /// <summary>
    /// Subclasses supply the title, the display model and the call-to-action items; this base
    /// handles navigation input and browser launching.
    /// </summary>
    public abstract class BaseDetailViewModel : BaseSolsaViaViewModel
    {
        // detail information actions
        protected const string ClaimActionIcon = "icon_detail_claim";
        /// <summary>
        /// Image names for call-to-action items, passed as imageName to
        /// CreateCallToActionItemViewModel.
        /// </summary>
        protected const string ViewDocumentsActionIcon = "icon_detail_document";
        protected const string EditActionIcon = "icon_detail_pencil";
        protected const string HelpActionIcon = "icon_detail_phone";

        /// <summary>
        /// Backing field for DisplayModel; assignments go through SetProperty so bound views can
        /// see the change.
        /// </summary>
        private DetailsViewModel _displayModel;

        public abstract string Title { get; }

        public DetailsViewModel DisplayModel
        {
            get => _displayModel;
            set => SetProperty(ref _displayModel, value);
        }

        private readonly IWebNavigator _webNavigator;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;

        protected BaseDetailViewModel(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator) : base(analyticsTracker)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _webNavigator = webNavigator;
        }

        /// <summary>
        /// Reads the policy number from the navigation context and builds the model straight away.
        /// The context must already hold PolicyNumberNavigationData.
        /// </summary>
        public void SetUp()
        {
            var policyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;
            InitializeDisplayModel(policyNumber);
        }

        /// <remarks>
        /// Must include a policy number in the navigation data to instantiate this.
        /// </remarks>
        protected abstract void InitializeDisplayModel(string policyNumber);

        /// <summary>
        /// Implement this method to pass in the specific call to action items that you want in a details view model
        /// </summary>
        protected abstract IList<BaseDetailsCallToActionItemViewModel> GetCallToActionViewModelItems();

        /// <summary>
        /// Builds a single call-to-action item; the given command runs when the item is tapped.
        /// </summary>
        protected SolsaVia.Core.ViewModels.Products.Detail.CallToAction.DetailCallToActionItemViewModel CreateCallToActionItemViewModel(
            string title,
            string imageName,
            IAsyncCommand actionCommand) =>
            new SolsaVia.Core.ViewModels.Products.Detail.CallToAction.DetailCallToActionItemViewModel
            {
                Title = title,
                Image = imageName,
                CallToActionClickedCommand = actionCommand
            };

        /// <summary>
        /// A null uri is ignored. Otherwise its AbsoluteUri opens in the in-app browser. The work
        /// is synchronous, and the already-completed task lets the method be used where an async
        /// delegate is expected.
        /// </summary>
        protected Task LaunchInternalBrowser(Uri uri)
        {
            if (uri != null)
            {
                _webNavigator.OpenUrlInternally(uri.AbsoluteUri);
            }
            return Task.CompletedTask;
        }
    }
}
