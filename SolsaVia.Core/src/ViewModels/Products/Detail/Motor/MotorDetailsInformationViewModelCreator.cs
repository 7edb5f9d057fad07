/*
 * Builds the sections for a motor policy's detail screen in three layouts: a policy view with one
 * or several vehicles, a change-vehicle quote review, and a single vehicle chosen by registration.
 * Each public entry point first checks or selects the display data, then adds sections in a fixed
 * order using shared helpers for policy details, vehicle details, cover and excesses. When the
 * product is a Bellalin plus variant, a subscription section comes first. Every item is made
 * through the base class helpers, and most also get accessibility identifiers keyed by the policy
 * number. The policy section carries two commands, one showing an automatic renewal alert and one
 * opening an authenticated web journey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Calculator;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Information;
using SolsaVia.Core.Converter.ProductDetail;
using SolsaVia.Core.Models.DisplayData.Products;
using SolsaVia.Core.Models.DisplayData.ProductDetail;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor;
using CommonStrings = Bellalin.Mobile.ViewModels.Resources.CommonStrings;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor
{
    public class MotorDetailsInformationViewModelCreator : BaseDetailsInformationViewModelCreator, IMotorDetailsInformationViewModelCreator
    {
        /// <summary>
        /// Joins multi-valued fields (additional drivers, additional cover items) into one item
        /// value shown on several lines.
        /// </summary>
        private const string NewLine = "\n";
        /// <summary>
        /// Builds a section header from an InsuredVehicle. It is used when the product has exactly
        /// one insured vehicle, and for the vehicle picked in CreateVehicle.
        /// </summary>
        private readonly IVehicleDetailsInformationSectionHeaderViewModelCreator _headerCreator;
        private readonly IDeviceInfo _deviceInfo;
        /// <summary>
        /// Source of the stored ReplaceVehicleQuote. It is read only through
        /// GetQuoteFromRepository, for the change-vehicle layout.
        /// </summary>
        private readonly IBasicRepository<ReplaceVehicleQuote> _replaceVehicleQuoteRepository;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly Bellalin.Mobile.ViewModels.Navigation.IWebNavigator _webNavigator;

        public MotorDetailsInformationViewModelCreator(IBellalinPlusDisplayDataConverter bellalinPlusDisplayDataConverter,
                                  IPolicyValidityStateCalculator policyValidityStateCalculator,
                                  IVehicleDetailsInformationSectionHeaderViewModelCreator headerCreator,
                                  IDeviceInfo deviceInfo,
                                  IBasicRepository<ReplaceVehicleQuote> replaceVehicleQuoteRepository,
                                  IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
                                  Bellalin.Mobile.ViewModels.Navigation.IWebNavigator webNavigator,
                                  IAnalyticsTracker analyticsTracker)
            : base(bellalinPlusDisplayDataConverter, policyValidityStateCalculator)
        {
            _headerCreator = headerCreator;
            _deviceInfo = deviceInfo;
            _replaceVehicleQuoteRepository = replaceVehicleQuoteRepository;
            _analyticsTracker = analyticsTracker;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _webNavigator = webNavigator;
        }

        /// <summary>
        /// Chooses the layout from the display data. Sections are built only when the state is
        /// Success and there is at least one vehicle entry. Exactly one entry gives the
        /// single-vehicle layout with its details inline. Two or more, for example three, give a
        /// policy section followed by the caller's clickableItems. Any other state, or a null or
        /// empty vehicle list, yields the base insufficient-information model for the policy
        /// number.
        /// </summary>
        public DetailsInformationViewModel Create(MotorProduct product, MotorDisplayData displayData, IList<DetailsInformationSectionViewModel> clickableItems, ISimplePopupPresenter simplePopupPresenter)
        {
            DetailsInformationViewModel detailsInformationViewModel;

            // With a null VehicleDisplayData, the lifted comparison null > 0 is false, so control
            // falls to the insufficient-information branch instead of throwing.
            if (displayData.State == Bellalin.Mobile.ViewModels.Support.Products.ProductDataState.Success && displayData.VehicleDisplayData?.Count > 0)
            {
                detailsInformationViewModel = displayData.VehicleDisplayData.Count > 1
                    ? GetMultiVehicleInformation(product, displayData, clickableItems, simplePopupPresenter)
                    : GetSingleVehicleInformation(product, displayData, simplePopupPresenter);
            }

            else
            {
                detailsInformationViewModel = GetInsufficientInformation(displayData.PolicyNumber);
            }

            return detailsInformationViewModel;
        }

        /// <summary>
        /// Uses the same success check as Create but always builds the single-vehicle change
        /// layout. The contact-us model is attached only on success. GetChangeVehicleInformation
        /// uses Single, so a successful result with more than one vehicle entry throws
        /// InvalidOperationException.
        /// </summary>
        public DetailsInformationViewModel CreateQuote(MotorProduct product, MotorDisplayData displayData,
                                                       IAsyncCommand contactCommand)
        {
            DetailsInformationViewModel detailsInformationViewModel;

            if (displayData.State == Bellalin.Mobile.ViewModels.Support.Products.ProductDataState.Success && displayData.VehicleDisplayData?.Count > 0)
            {
                detailsInformationViewModel = GetChangeVehicleInformation(product, displayData);
                detailsInformationViewModel.ContactUsViewModel = CreateContactUsViewModel(contactCommand);
            }
            else
            {
                detailsInformationViewModel = GetInsufficientInformation(displayData.PolicyNumber);
            }
            return detailsInformationViewModel;
        }

        /// <summary>
        /// Builds the page for one vehicle. Both lookups use First on the registration, so the
        /// registration must appear in both product.InsuredVehicles and
        /// displayData.VehicleDisplayData, or InvalidOperationException is thrown. If a
        /// registration appears twice, the first match wins. The subscription section here takes
        /// the vehicle's own tier.
        /// </summary>
        public DetailsInformationViewModel CreateVehicle(MotorProduct product, string registrationNumber,
                                                          MotorDisplayData displayData)
        {
            var vehicle = product.InsuredVehicles.First(v => v.Registration == registrationNumber);
            var vehicleData =
                displayData.VehicleDisplayData.First(v => v.Registration == registrationNumber);
            var sections = new List<DetailsInformationSectionViewModel>();
            if (product.IsBellalinPlusVariant())
            {
                AddBellalinPlusSection(product.SubscriptionNumber, product.PolicyNumber,
                    product.RenewalDate, vehicle.Tier, sections);
            }
            // The header for this vehicle comes from the header creator rather than a fixed title,
            // so it reflects the picked vehicle.
            sections.Add(GetMultiVehicleDetailsSection(product, vehicle, vehicleData));

            sections.Add(GetCoverDetailSection(product, vehicleData));

            // An excesses section with no entries would show a bare header, so it is added only
            // when the list passes IsNotNullOrEmpty.
            if (vehicleData.Excesses.IsNotNullOrEmpty())
            {
                sections.Add(GetExcessesSection(vehicleData));
            }

            return new DetailsInformationViewModel
            {
                Sections = sections
            };
        }

        /// <summary>
        /// On a tablet idiom, the message embeds the motor manage-policy phone number and the model
        /// is given that number with no command, so contactCommand goes unused. On any other idiom,
        /// a generic message is paired with the Contact Us label and the caller's command.
        /// </summary>
        private DetailsInformationContactUsViewModel CreateContactUsViewModel(IAsyncCommand contactCommand)
        {
            DetailsInformationContactUsViewModel contactUsModel;
            if (_deviceInfo.DeviceIdiom == DeviceIdiom.Tablet)
            {
                var message = string.Format(ReplaceVehicleStrings.ReviewPolicyDetailsContactUsMessageTabletFormat,
                    PhoneNumberStrings.MotorProductManagePolicyNumber);
                contactUsModel = new DetailsInformationContactUsViewModel(message, PhoneNumberStrings.MotorProductManagePolicyNumber);
            }
            else
            {
                contactUsModel = new DetailsInformationContactUsViewModel(
                    ReplaceVehicleStrings.ReviewPolicyDetailsContactUsMessage,
                    SupportStrings.ContactUs, contactCommand);
            }

            return contactUsModel;
        }

        /// <summary>
        /// Here the subscription section uses the product-level tier, since no single vehicle is in
        /// focus. Per-vehicle details are not built here. The caller supplies them as
        /// clickableItems, which are checked with a minimum of one before any section is made.
        /// </summary>
        private DetailsInformationViewModel GetMultiVehicleInformation(MotorProduct product, MotorDisplayData displayData, IList<DetailsInformationSectionViewModel> clickableItems, ISimplePopupPresenter simplePopupPresenter)
        {
            Throw.IfNullOrSmall(clickableItems, 1, nameof(clickableItems));

            var detailsInformationViewModel = new DetailsInformationViewModel();

            var sections = new List<DetailsInformationSectionViewModel>();

            if (product.IsBellalinPlusVariant())
            {
                AddBellalinPlusSection(product.SubscriptionNumber, product.PolicyNumber, product.RenewalDate, product.Tier, sections);
            }

            sections.Add(GetPolicyDetailSection(product, displayData, simplePopupPresenter));
            // Clickable vehicle entries follow the policy section in the order the caller gave
            // them.
            sections.AddRange(clickableItems);

            detailsInformationViewModel.Sections = sections;

            return detailsInformationViewModel;
        }

        private DetailsInformationViewModel GetSingleVehicleInformation(MotorProduct product, MotorDisplayData displayData, ISimplePopupPresenter simplePopupPresenter)
        {
            // Single succeeds here because Create routes only a vehicle count of exactly one to
            // this method.
            var vehicle = displayData.VehicleDisplayData.Single();

            var sections = new List<DetailsInformationSectionViewModel>();

            if (product.IsBellalinPlusVariant())
            {
                AddBellalinPlusSection(product.SubscriptionNumber, product.PolicyNumber, product.RenewalDate, vehicle.Tier, sections);
            }

            sections.Add(GetPolicyDetailSection(product, displayData, simplePopupPresenter));
            sections.Add(GetSingleVehicleDetailsSection(product, vehicle));
            sections.Add(GetCoverDetailSection(product, vehicle));

            if (vehicle.Excesses.IsNotNullOrEmpty())
            {
                sections.Add(GetExcessesSection(vehicle));
            }

            return new DetailsInformationViewModel
            {
                Sections = sections
            };
        }

        /// <summary>
        /// Differs from the single-vehicle view in two ways: there is no subscription section, and
        /// the first section shows the quoted vehicle value in place of policy number and premium.
        /// </summary>
        private DetailsInformationViewModel GetChangeVehicleInformation(MotorProduct product, MotorDisplayData displayData)
        {
            var vehicle = displayData.VehicleDisplayData.Single();
            var sections = new List<DetailsInformationSectionViewModel>
            {
                GetPolicyDetailSectionForChangeVehicle(product),
                GetSingleVehicleDetailsSection(product, vehicle),
                GetCoverDetailSection(product, vehicle)
            };

            if (vehicle.Excesses.IsNotNullOrEmpty())
            {
                sections.Add(GetExcessesSection(vehicle));
            }

            return new DetailsInformationViewModel
            {
                Sections = sections
            };
        }

        /// <summary>
        /// If the product has exactly one insured vehicle, the header comes from that vehicle.
        /// Otherwise the header is the generic policy details title. Its only item is the vehicle
        /// value taken from the stored quote.
        /// </summary>
        private DetailsInformationSectionViewModel GetPolicyDetailSectionForChangeVehicle(MotorProduct product)
        {
            DetailsInformationSectionHeaderViewModel header;
            if (product.InsuredVehicles.TrySingle(out InsuredVehicle vehicle))
            {
                header = _headerCreator.Create(vehicle);
            }
            else
            {
                header = new DetailsInformationSectionHeaderViewModel
                {
                    Title = ProductDetailStrings.PolicyDetails,
                };
            }
            // Blocks until the repository returns the quote. The result's ValueOfVehicle is read
            // without a null check.
            var quoteFromRepository = GetQuoteFromRepository();
            var informationItems = new List<DetailsInformationItemViewModel>
            {
                CreateInformationItemViewModel(ProductDetailStrings.Value, quoteFromRepository.ValueOfVehicle,
                    CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber, quoteFromRepository.ValueOfVehicle, quoteFromRepository.ValueOfVehicle))
            };

            return CreateInformationSectionViewModel(DetailsInformationSectionType.InformationItems, header, informationItems);
        }

        /// <summary>
        /// Shares the header rule of the change-vehicle section. Its two items, policy number and
        /// premium, take both their titles and their values from the display data. The base helper
        /// may then append an automatic renewal item. The two lambdas capture the presenter and the
        /// product, so the alert and the web journey run only when the user taps.
        /// </summary>
        private DetailsInformationSectionViewModel GetPolicyDetailSection(MotorProduct product, MotorDisplayData displayData, ISimplePopupPresenter simplePopupPresenter)
        {
            DetailsInformationSectionHeaderViewModel header;
            if (product.InsuredVehicles.TrySingle(out InsuredVehicle vehicle))
            {
                header = _headerCreator.Create(vehicle);
            }
            else
            {
                header = new DetailsInformationSectionHeaderViewModel
                {
                    Title = ProductDetailStrings.PolicyDetails,
                };
            }
            var informationItems = new List<DetailsInformationItemViewModel>
            {
                CreateInformationItemViewModel(displayData.PolicyNumber.TitleOne, displayData.PolicyNumber.ValueOne,
                    CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber, displayData.PolicyNumber.TitleOne, displayData.PolicyNumber.ValueOne)),

                CreateInformationItemViewModel(displayData.Premium.TitleOne, displayData.Premium.ValueOne,
                    CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber, displayData.Premium.TitleOne, displayData.Premium.ValueOne))
            };

            AddAutoRenewalOptionIfApplicable(product, informationItems,
                new NonMvvmCrossAsyncCommand(() => AutomaticRenewalInformationClickedCommand(simplePopupPresenter)), new NonMvvmCrossAsyncCommand(() => ChangeLinkClickedCommand(product)));

            return CreateInformationSectionViewModel(DetailsInformationSectionType.InformationItems, header, informationItems);
        }

        /// <summary>
        /// Makes one item per excess, with the description as title and the amount passed through
        /// ToCurrencyString. Unlike the other sections, these items get no accessibility
        /// identifiers.
        /// </summary>
        private DetailsInformationSectionViewModel GetExcessesSection(VehicleDisplayData vehicleData)
        {
            var headerModel = new DetailsInformationSectionHeaderViewModel()
            {
                Title = ProductDetailStrings.Excesses
            };
            var excesses = vehicleData.Excesses
                .Select(e => CreateInformationItemViewModel(e.Description, e.Amount.ToCurrencyString()))
                .ToList();
            return CreateInformationSectionViewModel(DetailsInformationSectionType.InformationItems, headerModel, excesses);
        }

        /// <summary>
        /// Cover type and no-claims discount are always present. Additional cover items are merged
        /// into one item, so ["Breakdown", "Legal"] becomes "Breakdown\nLegal" under a single
        /// title.
        /// </summary>
        private DetailsInformationSectionViewModel GetCoverDetailSection(MotorProduct product, VehicleDisplayData vehicleData)
        {
            var headerModel = new DetailsInformationSectionHeaderViewModel()
            {
                Title = ProductDetailStrings.CoverDetails
            };

            var informationItems = new List<DetailsInformationItemViewModel>
            {
                CreateInformationItemViewModel(ProductDetailStrings.Cover, vehicleData.CoverType,
                    CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber, ProductDetailStrings.Cover, vehicleData.CoverType)),
                CreateInformationItemViewModel(ProductDetailStrings.NoClaimsDiscount, vehicleData.Ncd,
                    CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber, ProductDetailStrings.NoClaimsDiscount, vehicleData.Ncd))
            };

            // A null list makes this comparison false, the same as an empty one, so the additional
            // cover item is skipped.
            if (vehicleData.AdditionalCoverItems?.Count > 0)
            {
                var additionalCover = vehicleData.AdditionalCoverItems.JoinItemsWithSeparator(NewLine);
                informationItems.Add(CreateInformationItemViewModel(ProductDetailStrings.AdditionalCoverDetails, additionalCover, CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber, ProductDetailStrings.AdditionalCoverDetails, additionalCover)));
            }

            return CreateInformationSectionViewModel(DetailsInformationSectionType.InformationItems, headerModel, informationItems);
        }

        /// <summary>
        /// Uses the fixed vehicle details title, while the multi-vehicle variant asks the header
        /// creator for a vehicle-specific header. Both share GetVehicleDetailsSection for the
        /// items.
        /// </summary>
        private DetailsInformationSectionViewModel GetSingleVehicleDetailsSection(MotorProduct product, VehicleDisplayData vehicleData)
        {
            var headerModel = new DetailsInformationSectionHeaderViewModel()
            {
                Title = ProductDetailStrings.VehicleDetails
            };
            return GetVehicleDetailsSection(headerModel, vehicleData, product);
        }

        private DetailsInformationSectionViewModel GetMultiVehicleDetailsSection(MotorProduct product,
                                                                                   InsuredVehicle vehicle,
                                                                                   VehicleDisplayData vehicleData)
        {
            var headerModel = _headerCreator.Create(vehicle);
            return GetVehicleDetailsSection(headerModel, vehicleData, product);
        }

        /// <summary>
        /// Items appear in this order: main driver, additional drivers only when present, usage,
        /// overnight location, annual mileage. Each one gets identifiers built from the policy
        /// number, its title and its value.
        /// </summary>
        private DetailsInformationSectionViewModel GetVehicleDetailsSection(
                                                               DetailsInformationSectionHeaderViewModel headerModel,
                                                               VehicleDisplayData vehicleData,
                                                               MotorProduct product)
        {
            var informationItems = new List<DetailsInformationItemViewModel>
            {
                CreateInformationItemViewModel(ProductDetailStrings.MainDriver, vehicleData.MainDriver,
                    CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber, ProductDetailStrings.MainDriver, vehicleData.MainDriver)),
            };
            // Several additional drivers become one item with one driver per line, not one item
            // each.
            if (vehicleData.AdditionalDrivers?.Count > 0)
            {
                var additionalDrivers = vehicleData.AdditionalDrivers.JoinItemsWithSeparator(NewLine);
                informationItems.Add(CreateInformationItemViewModel(ProductDetailStrings.AdditionalDrivers, additionalDrivers, CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber, ProductDetailStrings.AdditionalDrivers, additionalDrivers)));
            }
            informationItems.AddRange(new[]
            {
                CreateInformationItemViewModel(ProductDetailStrings.VehicleUsage, vehicleData.Usage,
                    CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber, ProductDetailStrings.VehicleUsage, vehicleData.Usage)),
                CreateInformationItemViewModel(ProductDetailStrings.OvernightLocation, vehicleData.OvernightLocation,
                    CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber, ProductDetailStrings.OvernightLocation, vehicleData.OvernightLocation)),
                CreateInformationItemViewModel(ProductDetailStrings.AnnualMileage, vehicleData.AnnualMileage,
                    CreateInformationItemAccessibilityIdentifiers(product.PolicyNumber, ProductDetailStrings.AnnualMileage, vehicleData.AnnualMileage))
            });
            return CreateInformationSectionViewModel(DetailsInformationSectionType.InformationItems, headerModel, informationItems);
        }

        /// <summary>
        /// Waits synchronously on the asynchronous Get with GetAwaiter().GetResult(), which blocks
        /// the calling thread. A failure surfaces as the original exception rather than an
        /// AggregateException.
        /// </summary>
        private ReplaceVehicleQuote GetQuoteFromRepository()
            => _replaceVehicleQuoteRepository.Get<ReplaceVehicleQuote>().GetAwaiter().GetResult();

        /// <summary>
        /// Reports the tap first, then formats the auto-renewal path with the secure policy number
        /// and awaits an authenticated journey. The URI opens in the in-app browser only when the
        /// status is Success. Any other status ends here with nothing shown.
        /// </summary>
        private async Task ChangeLinkClickedCommand(MotorProduct motorProduct)
        {
            _analyticsTracker.ReportUserAction(MotorDetailTags.MotorDetailChangeAutoRenewalActionTag);

            var path = string.Format(ProductPaths.AutoRenewalPathFormat, motorProduct.SecurePolicyNumber);

            var webJourneyResult = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(path);

            if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
            {
                _webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Logs the dialog as an app state, then shows an alert whose only button is Close, with a
        /// null command. It finishes synchronously and returns a completed task to fit the async
        /// command signature.
        /// </summary>
        private Task AutomaticRenewalInformationClickedCommand(ISimplePopupPresenter simplePopupPresenter)
        {
            _analyticsTracker.ReportAppState(MotorDetailTags.MotorDetailAutoRenewalDialogTag);

            var alert = new AlertViewModel
            {
                Title = ProductDetailStrings.AutomaticRenewal,
                Message = ProductDetailStrings.AutomaticRenewalPopupDetail,
                NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Close, null)
            };

            simplePopupPresenter.ShowAlert(alert);

            return Task.CompletedTask;
        }
    }
}
