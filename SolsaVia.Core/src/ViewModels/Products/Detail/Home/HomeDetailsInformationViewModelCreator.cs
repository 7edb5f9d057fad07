/*
 * Builds the view models for a home product's detail screens: an overview screen, a buildings
 * screen and a contents screen, each an ordered list of sections. Each public method first adds a
 * Bellalin Plus section through a base helper when the product is that variant. It then appends
 * sections built from the display data or from key/value rows returned by the injected converters.
 * All converter rows become items through one shared helper, which gives each item accessibility
 * identifiers. The policy section on the overview screen passes two commands to a base
 * auto-renewal helper: one reports analytics and shows a popup, the other opens an authenticated
 * web journey. The class keeps no state beyond its injected dependencies, so its methods can be
 * called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using SolsaVia.Core.Converter.ProductDetail;
using SolsaVia.Core.Models.DisplayData.Products;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Home;
using SystemTasks = System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Calculator;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Information;
using CommonStrings = Bellalin.Mobile.ViewModels.Resources.CommonStrings;

namespace SolsaVia.Core.ViewModels.Products.Detail.Home
{
    /// <summary>
    /// The base creator supplies the section, header, item and accessibility-identifier factories
    /// and the Bellalin Plus and auto-renewal helpers used below. Its two dependencies are passed
    /// straight through from this constructor.
    /// </summary>
    public class HomeDetailsInformationViewModelCreator : BaseDetailsInformationViewModelCreator, IHomeDetailsInformationViewModelCreator
    {
        /// <summary>
        /// This is the separator used to stack additional cover entries into one item value, so
        /// they appear one per line under a single title.
        /// </summary>
        private const string NewLine = "\n";

        /// <summary>
        /// Each converter returns an ordered list of key/value rows. An empty list from any
        /// converter makes the matching section disappear from the screen.
        /// </summary>
        private readonly IBuildingsCoverDisplayDataConverter _buildingsDataCoverConverter;
        private readonly IContentsCoverDisplayDataConverter _contentsCoverDataConverter;
        private readonly IHomeExcessDisplayDataConverter _excessDisplayDataConverter;
        private readonly IAddressDetailsInformationSectionHeaderViewModelCreator _addressSectionCreator;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IWebNavigator _webNavigator;
        private readonly IAnalyticsTracker _analyticsTracker;

        /// <summary>
        /// Dependencies are stored without null checks, so a null dependency only fails when a
        /// method that uses it runs.
        /// </summary>
        public HomeDetailsInformationViewModelCreator(
            IBellalinPlusDisplayDataConverter bellalinPlusDisplayDataConverter,
            IPolicyValidityStateCalculator policyValidityStateCalculator,
            IBuildingsCoverDisplayDataConverter buildingsCoverDataConverter,
            IContentsCoverDisplayDataConverter contentsCoverDataConverter,
            IHomeExcessDisplayDataConverter excessDisplayDataConverter,
            IAddressDetailsInformationSectionHeaderViewModelCreator addressSectionCreator,
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IWebNavigator webNavigator,
            IAnalyticsTracker analyticsTracker) : base(bellalinPlusDisplayDataConverter, policyValidityStateCalculator)
        {
            _buildingsDataCoverConverter = buildingsCoverDataConverter;
            _contentsCoverDataConverter = contentsCoverDataConverter;
            _excessDisplayDataConverter = excessDisplayDataConverter;
            _addressSectionCreator = addressSectionCreator;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _webNavigator = webNavigator;
            _analyticsTracker = analyticsTracker;
        }

        /// <summary>
        /// Builds the overview screen. The product, the display data and the clickable items are
        /// validated up front, and the clickable list is checked against a minimum of 1. The popup
        /// presenter is not checked, because it is only used later, when the auto-renewal
        /// information command runs.
        /// </summary>
        public DetailsInformationViewModel Create(HomeProduct product, HomeDisplayData displayData,
            IList<DetailsInformationSectionViewModel> clickableItems, ISimplePopupPresenter simplePopupPresenter)
        {
            Throw.IfNull(product, nameof(product));
            Throw.IfNull(displayData, nameof(displayData));

            Throw.IfNullOrSmall(clickableItems, 1, nameof(clickableItems));

            var informationSections = new List<DetailsInformationSectionViewModel>();

            // The Bellalin Plus section, when present, is always first on the overview, buildings
            // and contents screens alike.
            if (product.IsBellalinPlusVariant())
            {
                AddBellalinPlusSection(product.SubscriptionNumber, product.PolicyNumber, product.RenewalDate, product.Tier, informationSections);
            }

            // Order of sections is display order: optional Bellalin Plus, then policy details,
            // then cover, then the caller's clickable items.
            informationSections.Add(GetPolicyDetailSection(product, displayData, simplePopupPresenter));

            informationSections.Add(GetCoverSection(displayData));

            // The caller's sections are appended as given, after the built sections, so their
            // relative order is kept.
            informationSections.AddRange(clickableItems);

            return new DetailsInformationViewModel
            {
                Sections = informationSections
            };
        }

        /// <summary>
        /// Builds the buildings screen with up to three sections in fixed order: Bellalin Plus,
        /// buildings cover, then excesses. This method does not need display data or a popup
        /// presenter because it takes no commands.
        /// </summary>
        public DetailsInformationViewModel CreateBuildings(HomeProduct product)
        {
            Throw.IfNull(product, nameof(product));

            // Both converters run before any section is built. Each result is tested with Any and
            // later enumerated again by CreateSectionForDisplayData.
            var buildingsKeyValuePairs = _buildingsDataCoverConverter.ConvertBuildingsCover(product);
            var excessesKeyValuePairs = _excessDisplayDataConverter.ConvertBuildingsExcesses(product);

            var buildingsViewModel = new DetailsInformationViewModel();

            List<DetailsInformationSectionViewModel> sections = new List<DetailsInformationSectionViewModel>();
            if (product.IsBellalinPlusVariant())
            {
                AddBellalinPlusSection(product.SubscriptionNumber, product.PolicyNumber, product.RenewalDate, product.Tier, sections);
            }

            // Sections with no converted rows are left out entirely rather than shown with an
            // empty header, so a product with no buildings data and no excesses yields a view
            // model whose only possible section is the Bellalin Plus one.
            if (buildingsKeyValuePairs.Any())
            {
                sections.Add(CreateSectionForDisplayData(ProductDetailStrings.BuildingsCover, buildingsKeyValuePairs, product.PolicyNumber));
            }

            if (excessesKeyValuePairs.Any())
            {
                sections.Add(CreateSectionForDisplayData(ProductDetailStrings.Excesses, excessesKeyValuePairs, product.PolicyNumber));
            }
            buildingsViewModel.Sections = sections;
            return buildingsViewModel;
        }

        /// <summary>
        /// Builds the contents screen with up to five sections in fixed order: Bellalin Plus,
        /// contents cover, contents at home, contents in and away from home, then excesses. As on
        /// the buildings screen, each converter-backed section is skipped when its rows are empty.
        /// </summary>
        public DetailsInformationViewModel CreateContents(HomeProduct product)
        {
            Throw.IfNull(product, nameof(product));

            var contentsKeyValuePairs = _contentsCoverDataConverter.ConvertContentsCoverSection(product);
            var contentsAtHomeKeyValuePairs = _contentsCoverDataConverter.ConvertContentsCoverAtHomeSection(product);
            var contentsInAndAwayFromHomeValuePairs = _contentsCoverDataConverter.ConvertContentsCoverInAndAwayFromHomeSection(product);
            var excessesKeyValuePairs = _excessDisplayDataConverter.ConvertContentsExcesses(product);

            var contentsViewModel = new DetailsInformationViewModel();

            List<DetailsInformationSectionViewModel> sections = new List<DetailsInformationSectionViewModel>();
            if (product.IsBellalinPlusVariant())
            {
                AddBellalinPlusSection(product.SubscriptionNumber, product.PolicyNumber, product.RenewalDate, product.Tier, sections);
            }

            if (contentsKeyValuePairs.Any())
            {
                sections.Add(CreateSectionForDisplayData(ProductDetailStrings.ContentsCover, contentsKeyValuePairs, product.PolicyNumber));
            }
            if (contentsAtHomeKeyValuePairs.Any())
            {
                sections.Add(CreateSectionForDisplayData(ProductDetailStrings.ContentsCoverAtHome, contentsAtHomeKeyValuePairs, product.PolicyNumber));
            }
            if (contentsInAndAwayFromHomeValuePairs.Any())
            {
                sections.Add(CreateSectionForDisplayData(ProductDetailStrings.ContentsCoverInAndAwayFromHome, contentsInAndAwayFromHomeValuePairs, product.PolicyNumber));
            }
            if (excessesKeyValuePairs.Any())
            {
                sections.Add(CreateSectionForDisplayData(ProductDetailStrings.Excesses, excessesKeyValuePairs, product.PolicyNumber));
            }

            contentsViewModel.Sections = sections;
            return contentsViewModel;
        }

        /// <summary>
        /// When the product has a risk address, the address header creator builds the header.
        /// Otherwise a plain header titled with the policy details string is used.
        /// </summary>
        private DetailsInformationSectionHeaderViewModel CreatePolicyDetailsSectionHeader(HomeProduct product)
        {
            return product.RiskAddress != null ? _addressSectionCreator.Create(product.RiskAddress) : CreateInformationSectionHeaderViewModel(ProductDetailStrings.PolicyDetails);
        }

        /// <summary>
        /// The section always holds the policy number row and the premium row, both taken from the
        /// TitleOne and ValueOne of the display data. Their identifiers are prefixed with the
        /// product's policy number.
        /// </summary>
        private DetailsInformationSectionViewModel GetPolicyDetailSection(HomeProduct product, HomeDisplayData displayData, ISimplePopupPresenter simplePopupPresenter)
        {
            var headerModel = CreatePolicyDetailsSectionHeader(product);
            var policyDataItem = displayData.PolicyNumber;
            var premiumDataItem = displayData.Premium;

            var policyInfoIdentifiers = CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber,
                policyDataItem.TitleOne, policyDataItem.ValueOne);

            var collection = new List<DetailsInformationItemViewModel>
            {
                CreateInformationItemViewModel(policyDataItem.TitleOne, policyDataItem.ValueOne, policyInfoIdentifiers)
            };

            var premiumInfoIdentifiers = CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber,
                premiumDataItem.TitleOne, premiumDataItem.ValueOne);

            collection.Add(CreateInformationItemViewModel(premiumDataItem.TitleOne, premiumDataItem.ValueOne, premiumInfoIdentifiers));

            // The lambdas capture the presenter and the product, so nothing runs here. The
            // commands execute only when the user taps the rows that the base helper may add.
            AddAutoRenewalOptionIfApplicable(product, collection,
                new NonMvvmCrossAsyncCommand(() => AutomaticRenewalInformationClickedCommand(simplePopupPresenter)),
                new NonMvvmCrossAsyncCommand(() => ChangeLinkClickedCommand(product)));
            return CreateInformationSectionViewModel(DetailsInformationSectionType.InformationItems, headerModel, collection);
        }

        /// <summary>
        /// Builds the cover section. Its header is created directly with the cover details title
        /// instead of through the base header helper. The type row is always present, and an
        /// additional cover row follows only when extra entries exist.
        /// </summary>
        private DetailsInformationSectionViewModel GetCoverSection(HomeDisplayData displayData)
        {
            var header = new DetailsInformationSectionHeaderViewModel
            {
                Title = ProductDetailStrings.CoverDetails
            };

            // Identifiers here are prefixed with the display data's policy number value, whereas
            // the policy section uses the product's policy number.
            var coverInfoIdentifiers = CreateInformationItemAccessibilityIdentifiers(displayData.PolicyNumber.ValueOne,
                ProductDetailStrings.Type, displayData.Cover.ValueOne);

            var collection = new List<DetailsInformationItemViewModel>
            {
                CreateInformationItemViewModel(ProductDetailStrings.Type, displayData.Cover.ValueOne, coverInfoIdentifiers)
            };

            // The null-conditional check covers a missing tuple, and the explicit check covers a
            // null Item2. An Item2 with no entries is skipped, so the screen never shows an
            // additional cover row with an empty value. Item1 is not read.
            if (displayData.AdditionalCoverItems?.Item2 != null && displayData.AdditionalCoverItems.Item2.Any())
            {
                var extraCoverDetails = displayData.AdditionalCoverItems.Item2.JoinItemsWithSeparator(NewLine);

                var additionalCoverInfoIdentifiers = CreateInformationItemAccessibilityIdentifiers(displayData.PolicyNumber.ValueOne,
                    ProductDetailStrings.AdditionalCoverDetails, extraCoverDetails);

                collection.Add(CreateInformationItemViewModel(ProductDetailStrings.AdditionalCoverDetails,
                    extraCoverDetails,
                    additionalCoverInfoIdentifiers));
            }

            return CreateInformationSectionViewModel(DetailsInformationSectionType.InformationItems, header, collection);
        }

        /// <summary>
        /// Produces one item per key/value pair, in input order. The key becomes the title and the
        /// value becomes the value. The same prefix, key and value feed the accessibility
        /// identifiers.
        /// </summary>
        private DetailsInformationSectionViewModel CreateSectionForDisplayData(string sectionTitle,
            IList<KeyValuePair<string, string>> displayData,
            string accessibilityIdentifierPrefix)
        {
            var header = CreateInformationSectionHeaderViewModel(sectionTitle);

            var collection = displayData
                .Select(kvp => CreateInformationItemViewModel(kvp.Key, kvp.Value,
                    CreateInformationItemAccessibilityIdentifiers(accessibilityIdentifierPrefix, kvp.Key, kvp.Value)))
                .ToList();

            return CreateInformationSectionViewModel(DetailsInformationSectionType.InformationItems, header, collection);
        }

        /// <summary>
        /// The user action is reported before the network call, so it is recorded even when the
        /// journey fails. The path is formatted with the secure policy number rather than the plain
        /// one.
        /// </summary>
        private async SystemTasks.Task ChangeLinkClickedCommand(HomeProduct homeProduct)
        {
            _analyticsTracker.ReportUserAction(HomeDetailTags.HomeDetailChangeAutoRenewalActionTag);
            string path = string.Format(ProductPaths.AutoRenewalPathFormat, homeProduct.SecurePolicyNumber);
            var webJourneyResult = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(path);
            // Only a Success status opens the page, in the in-app browser. Any other status
            // returns without feedback from this method.
            if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
            {
                _webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Runs synchronously. It reports the dialog as an app state, shows an alert whose only
        /// button is a neutral Close with a null command, and returns a completed task so it fits
        /// the async command's delegate.
        /// </summary>
        private SystemTasks.Task AutomaticRenewalInformationClickedCommand(ISimplePopupPresenter simplePopupPresenter)
        {
            _analyticsTracker.ReportAppState(HomeDetailTags.HomeDetailAutoRenewalDialogTag);
            simplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Title = ProductDetailStrings.AutomaticRenewal,
                Message = ProductDetailStrings.AutomaticRenewalPopupDetail,
                NeutralAction = new System.Tuple<string, IAsyncCommand>(CommonStrings.Close, null)
            });

            return SystemTasks.Task.CompletedTask;
        }
    }
}
