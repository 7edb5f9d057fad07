/*
 * Builds the travel policy detail page model from a product and a caller-supplied list of action
 * buttons. Create converts the product to display data once and uses its State to trim the page.
 * With Partial data the status area shows an error message with a help phone number, and the
 * information section holds only the policy number unless State is All. With complete data, a
 * known opt-in flag and a policy outside the renewal window, an automatic renewal row is added.
 * Tapping that row shows an explanatory alert, and its change link opens a second alert with links
 * to the contact form or the authenticated documents page. The same validity state calculator
 * drives both the header state and the renewal-window check.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Details.ViewModels.Header;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Details.ViewModels.Status;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Header;
using SolsaVia.Core.Converter;
using SolsaVia.Core.Models;
using SolsaVia.Core.Models.DisplayData.Products;
using SolsaVia.Core.Services;
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Status;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Support.Products;
using Bellalin.Mobile.ViewModels.Resources;
using Analytics = SolsaVia.Core.StringResources.Analytics;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Error;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.ViewModels.Products.Detail.Travel
{

    public class TravelDetailsViewModelCreator : BaseDetailsViewModelCreator, ITravelDetailsViewModelCreator
    {
        /// <summary>
        /// Image name handed to the header view model alongside the title and validity state.
        /// </summary>
        private const string TravelImageName = "icon_card_travel";
        private readonly Bellalin.Mobile.Application.Support.Calculator.IPolicyValidityStateCalculator _policyStateCalculator;
        private readonly IProductDisplayDataConverter<TravelProduct, TravelDisplayData> _displayDataConverter;
        private readonly IProductDetailsStatusViewModelCreator<TravelProduct> _statusCreator;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ISimplePopupPresenter _simplePopupPresenter;
        private readonly ICommonCtaResources _commonCtaResources;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IWebNavigator _webNavigator;
        private readonly AppConfiguration _appConfiguration;
        public TravelDetailsViewModelCreator(IProductDetailsHeaderViewModelCreator headerViewModelCreator,
                                             Bellalin.Mobile.Application.Support.Calculator.IPolicyValidityStateCalculator policyStateCalculator,
                                             IProductDisplayDataConverter<TravelProduct, TravelDisplayData> displayDataConverter,
                                             IProductDetailsStatusViewModelCreator<TravelProduct> statusCreator,
                                             IAnalyticsTracker analyticsTracker,
                                             ISimplePopupPresenter simplePopupPresenter,
                                             ICommonCtaResources commonCtaResources,
                                             IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
                                             IWebNavigator webNavigator,
                                             AppConfiguration appConfiguration) : base(headerViewModelCreator)
        {
            _policyStateCalculator = policyStateCalculator;
            _displayDataConverter = displayDataConverter;
            _statusCreator = statusCreator;
            _analyticsTracker = analyticsTracker;
            _simplePopupPresenter = simplePopupPresenter;
            _commonCtaResources = commonCtaResources;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _webNavigator = webNavigator;
            _appConfiguration = appConfiguration;
        }

        public DetailsViewModel Create(TravelProduct product, IList<BaseDetailsCallToActionItemViewModel> callToActions)
        {
            Throw.IfNull(product, nameof(product));
            Throw.IfNull(callToActions, nameof(callToActions));

            // Converted once; the same display data then feeds both the status and the information
            // view models, so they agree on State.
            TravelDisplayData displayData = _displayDataConverter.GetDetailsDisplayData(product);

            // The validity state is calculated here for the header and again later in
            // IsPolicyInRenewalWindow for the renewal row.
            DetailsHeaderViewModel headerViewModel = CreateHeaderViewModel(ViewTitleStrings.TravelProductDetailsTitle, TravelImageName, _policyStateCalculator.GetState(product));
            DetailsStatusViewModel statusViewModel = GetStatusViewModel(product, displayData);
            DetailsInformationViewModel informationViewModel = GetInformationViewModel(product, displayData);

            return new DetailsViewModel(headerViewModel, CreateCallToActionViewModel(callToActions), statusViewModel, informationViewModel);
        }

        private DetailsStatusViewModel GetStatusViewModel(TravelProduct product, TravelDisplayData displayData)
        {
            DetailsStatusViewModel statusViewModel;
            // Only Partial gets the error message; every other State, including any that is
            // neither Partial nor All, goes to the status creator.
            if (displayData.State == ProductDataState.Partial)
            {
                // Reported each time a partial model is built, so revisiting the page reports it
                // again.
                _analyticsTracker.ReportAppState(StringResources.Analytics.Products.Detail.Travel.TravelDetailTags.TravelDetailApiErrorTag);
                statusViewModel = new DetailsStatusViewModel()
                {
                    LowPriorityMessage = GetErrorMessage()
                };
            }
            else
            {
                statusViewModel = _statusCreator.Create(product);
            }

            return statusViewModel;
        }

        private DetailsInformationViewModel GetInformationViewModel(TravelProduct product, TravelDisplayData displayData)
        {
            // The policy number row is added for every State, so even partial data shows which
            // policy this is. Accessibility identifiers combine the product's policy number with
            // the row title and value.
            var policyItems = new List<DetailsInformationItemViewModel>()
            {
                CreateInformationItemViewModel(displayData.PolicyNumber.TitleOne, displayData.PolicyNumber.ValueOne, CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber, displayData.PolicyNumber.TitleOne, displayData.PolicyNumber.ValueOne), DetailsInformationItemType.TwoLineText),
            };
            // Cover, start date, end date and the optional renewal row appear only when State is
            // All.
            if (displayData.State == ProductDataState.All)
            {
                policyItems.AddRange(new List<DetailsInformationItemViewModel>()
                {
                    CreateInformationItemViewModel(displayData.Cover.TitleOne, displayData.Cover.ValueOne, CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber, displayData.Cover.TitleOne, displayData.Cover.ValueOne), DetailsInformationItemType.TwoLineText),
                    CreateInformationItemViewModel(displayData.StartDate.TitleOne, displayData.StartDate.ValueOne, CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber, displayData.StartDate.TitleOne, displayData.StartDate.ValueOne), DetailsInformationItemType.TwoLineText),
                    CreateInformationItemViewModel(displayData.EndDate.TitleOne, displayData.EndDate.ValueOne, CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber, displayData.EndDate.TitleOne, displayData.EndDate.ValueOne), DetailsInformationItemType.TwoLineText),
                });
                // Called after the date rows, so the renewal row, when present, is always the last
                // item.
                AddAutoRenewalOptionIfApplicable(product, displayData, policyItems);
            }

            var policyDetailsHeader = new DetailsInformationSectionHeaderViewModel()
            {
                Title = ProductDetailStrings.PolicyDetails
            };

            var informationViewModel = new DetailsInformationViewModel()
            {
                Sections = new List<DetailsInformationSectionViewModel>
                {
                    CreateInformationSectionViewModel(DetailsInformationSectionType.Information, policyDetailsHeader, policyItems)
                }
            };

            return informationViewModel;
        }

        private void AddAutoRenewalOptionIfApplicable(TravelProduct product, TravelDisplayData displayData, ICollection<DetailsInformationItemViewModel> policyItems)
        {
            var automaticRenewal = displayData.AutoRenewalOptIn;
            // The row appears only outside the renewal window and only when the opt-in flag is
            // known. Example: opt-in true with state ExpiringSoon adds nothing; opt-in false with
            // a state not listed in IsPolicyInRenewalWindow adds a row showing No; a null opt-in
            // adds nothing in any state.
            if (!IsPolicyInRenewalWindow(product) && automaticRenewal.HasValue)
            {
                var automaticRenewalValue = automaticRenewal.Value ? StringResources.CommonStrings.Yes : StringResources.CommonStrings.No;

                policyItems.Add(new DetailsInformationItemViewModel
                {
                    ItemType = DetailsInformationItemType.CustomLink,
                    Title = ProductDetailStrings.AutomaticRenewal,
                    Value = automaticRenewalValue,
                    ValueTwo = ProductDetailStrings.Change,
                    SectionClickedCommand = new NonMvvmCrossAsyncCommand(AutomaticRenewalInformationClickedCommand),
                    LinkClickedCommand = new NonMvvmCrossAsyncCommand(() => ChangeLinkClickedCommand(product))
                });
            }
        }

        private bool IsPolicyInRenewalWindow(TravelProduct travelProduct)
        {
            var policyState = _policyStateCalculator.GetState(travelProduct);
            // Exactly three states count as inside the window; every other value, including any
            // added to the enum later, falls to false.
            var isInRenewalWindow = policyState switch
            {
                PolicyValidityState.ExpiredWithinRenewalWindow => true,
                PolicyValidityState.ExpiringSoon => true,
                PolicyValidityState.ExpiringToday => true,
                _ => false
            };
            return isInRenewalWindow;
        }

        private Task AutomaticRenewalInformationClickedCommand()
        {
            _analyticsTracker.ReportAppState(StringResources.Analytics.Products.Detail.Travel.TravelDetailTags.TravelDetailAutoRenewalDialogTag);
            _simplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Title = ProductDetailStrings.AutomaticRenewal,
                Message = ProductDetailStrings.AutomaticRenewalPopupDetail,
                NeutralAction = new Tuple<string, IAsyncCommand>(Bellalin.Mobile.ViewModels.Resources.CommonStrings.Close, null)
            });

            return Task.CompletedTask;
        }

        private Task ChangeLinkClickedCommand(Product product)
        {
            _analyticsTracker.ReportUserAction(StringResources.Analytics.Products.Detail.Travel.TravelDetailTags.TravelDetailChangeAutoRenewalActionTag);
            // Each list holds a single link, rendered inside its own paragraph element: one for
            // the contact form and one for the documents page.
            var contactUsValues = new List<KeyValuePair<string, IAsyncCommand>> { new KeyValuePair<string, IAsyncCommand>(ProductDetailStrings.AutomaticRenewalContactUsInformationLinkText, new NonMvvmCrossAsyncCommand(GotoContactUsForm)) };
            // Captures the product so the documents link opens this policy's documents.
            var changeValues = new List<KeyValuePair<string, IAsyncCommand>> { new KeyValuePair<string, IAsyncCommand>(ProductDetailStrings.AutomaticRenewalChangeInformationLinkText, new NonMvvmCrossAsyncCommand(() => GotoDocuments(product))) };

            var alert = new ElementBasedAlertViewModel
            {
                ElementViewModels = new List<ElementViewModel>
                {
                    new ElementTextViewModel(ProductDetailStrings.AutomaticRenewal, ElementTextStyle.SemiBold20),
                    new ElementLinksViewModel(contactUsValues, ProductDetailStrings.AutomaticRenewalContactUsInformation, style: ElementTextStyle.Default16),
                    new ElementLinksViewModel(changeValues, ProductDetailStrings.AutomaticRenewalChangeInformation, style: ElementTextStyle.Default16),
                },
                NeutralAction = new Tuple<string, IAsyncCommand>(_commonCtaResources.Ok, null)
            };
            _simplePopupPresenter.ShowElementBasedAlert(alert);


            return Task.CompletedTask;
        }

        private async Task GotoDocuments(Product product)
        {
            // The path is formatted with the secure policy number, not the plain one. A page opens
            // only when the journey status is Authenticated; any other status returns without
            // doing anything.
            var webDeepLinkJourneyResult = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(string.Format(ProductPaths.TravelPolicyDocumentsFormat, product.SecurePolicyNumber));
            if (webDeepLinkJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Authenticated)
            {
                _webNavigator.OpenUrlInternally(webDeepLinkJourneyResult.Uri.AbsoluteUri);
            }
        }

        private async Task GotoContactUsForm()
        {
            // Joins the configured base URL with the contact form path. The method is marked async
            // but awaits nothing, so it runs synchronously.
            Uri absoluteUri = UriConcatenator.CreateUri(_appConfiguration.BellalinBaseUrl, ProductPaths.TravelContactUsForm);
            _webNavigator.OpenUrlInternally(absoluteUri.AbsoluteUri);
        }

        /// <summary>
        /// Builds a new message on each call, formatting the incomplete-data text with the travel
        /// help phone number.
        /// </summary>
        private static StatusMessage GetErrorMessage() => new StatusMessage
        {
            Message = string.Format(ErrorStrings.IncompleteDataFormat, PhoneNumberStrings.TravelProductDetailHelpNumber)
        };
    }
}
