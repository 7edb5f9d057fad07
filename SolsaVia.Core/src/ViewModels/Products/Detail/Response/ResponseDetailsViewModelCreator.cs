/*
 * Builds the DetailsViewModel for a response product from a header, the call-to-action section, a
 * status section and an information section. Create converts the product once into
 * ResponseDisplayData, and that data's State decides what the status and information parts
 * contain. An API error gives an error status message and only the policy number row, while OK
 * adds rows for cover, excess and next monthly premium. The header uses the shared title, a fixed
 * image name and the policy validity state from the calculator. The helpers for header,
 * call-to-action, item and section view models come from BaseDetailsViewModelCreator, which also
 * receives the header view model creator.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Calculator;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Details.ViewModels.Header;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Details.ViewModels.Status;
using Bellalin.Mobile.ViewModels.Support.Products;
using Bellalin.Mobile.ViewModels.Support.Products.Details;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Header;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Status;
using SolsaVia.Core.Converter;
using SolsaVia.Core.Models.DisplayData.Products;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Products.Detail.Response
{
    public class ResponseDetailsViewModelCreator : BaseDetailsViewModelCreator, IResponseDetailsViewModelCreator
    {
        /// <summary>
        /// Image name handed to CreateHeaderViewModel for every response product.
        /// </summary>
        private const string ResponseImageName = "icon_card_home";

        private readonly IPolicyValidityStateCalculator _policyStateCalculator;
        private readonly IProductDisplayDataConverter<ResponseProduct, ResponseDisplayData> _displayDataConverter;
        private readonly IProductDetailsStatusViewModelCreator<ResponseProduct> _statusCreator;
        /// <summary>
        /// Used only to report the API error page state while the status section is built.
        /// </summary>
        private readonly IAnalyticsTracker _analyticsTracker;

        public ResponseDetailsViewModelCreator(
            IProductDetailsHeaderViewModelCreator headerViewModelCreator,
            IPolicyValidityStateCalculator policyStateCalculator,
            IProductDisplayDataConverter<ResponseProduct, ResponseDisplayData> displayDataConverter,
            IProductDetailsStatusViewModelCreator<ResponseProduct> statusCreator,
            IAnalyticsTracker analyticsTracker)
            : base(headerViewModelCreator)
        {
            _policyStateCalculator = policyStateCalculator;
            _displayDataConverter = displayDataConverter;
            _statusCreator = statusCreator;
            _analyticsTracker = analyticsTracker;
        }

        public DetailsViewModel Create(ResponseProduct product, IList<BaseDetailsCallToActionItemViewModel> callToActions)
        {
            // Both arguments go through Throw.IfNull before the converter or any creator is
            // called.
            Throw.IfNull(product, nameof(product));
            Throw.IfNull(callToActions, nameof(callToActions));

            // Converted once and shared by the status and information builders, so both act on the
            // same State.
            ResponseDisplayData displayData = _displayDataConverter.GetDetailsDisplayData(product);
            DetailsHeaderViewModel headerViewModel = CreateHeaderViewModel(
                ViewTitleStrings.ResponseProductDetailsTitle,
                ResponseImageName,
                _policyStateCalculator.GetState(product));
            // The status part can be null here: when the data is not an API error and the product
            // has no start date.
            return new DetailsViewModel(headerViewModel, CreateCallToActionViewModel(callToActions), GetStatusViewModel(product, displayData), GetInformationViewModel(product, displayData));
        }

        /// <summary>
        /// Chooses the status section. ApiError reports an analytics state and returns a view model
        /// whose only set field is the low-priority incomplete-data message. Any other state goes
        /// to the status creator, or gives null when StartDate is null.
        /// </summary>
        private DetailsStatusViewModel GetStatusViewModel(ResponseProduct product, ResponseDisplayData displayData)
        {
            DetailsStatusViewModel viewModel;

            if (displayData.State == ProductDataState.ApiError)
            {
                _analyticsTracker.ReportAppState(StringResources.Analytics.Products.Detail.Response.ResponseDetailTags.ResponseDetailApiErrorTag);
                viewModel = new DetailsStatusViewModel()
                {
                    LowPriorityMessage = GetErrorMessage()
                };
            }
            else
            {
                // For example, State OK with a null StartDate gives null, and DetailsViewModel
                // receives null as its status.
                viewModel = product.StartDate != null ? _statusCreator.Create(product) : null;
            }
            return viewModel;
        }

        /// <summary>
        /// Builds one Default section headed by the PolicyDetails string. Every row's accessibility
        /// identifiers combine the product's policy number with that row's title and value.
        /// </summary>
        private DetailsInformationViewModel GetInformationViewModel(ResponseProduct product, ResponseDisplayData displayData)
        {
            // The policy number row is always present, including when the data state is ApiError.
            var informationItems = new List<DetailsInformationItemViewModel>
            {
                CreateInformationItemViewModel(
                    displayData.PolicyNumber.TitleOne,
                    displayData.PolicyNumber.ValueOne,
                    CreateInformationItemAccessibilityIdentifiers(
                        product.PolicyNumber,
                        displayData.PolicyNumber.TitleOne,
                        displayData.PolicyNumber.ValueOne
                    ),
                    DetailsInformationItemType.KeyValue)
            };

            // Only State OK adds the remaining rows, and ApiError or any other state leaves a
            // one-row list. An OK product yields four rows in order: policy number, cover, excess,
            // next monthly premium.
            if (displayData.State == ProductDataState.OK)
            {
                informationItems.AddRange(new List<DetailsInformationItemViewModel>
                {
                    CreateInformationItemViewModel(
                        displayData.Cover.TitleOne,
                        displayData.Cover.ValueOne,
                        CreateInformationItemAccessibilityIdentifiers(
                            product.PolicyNumber,
                            displayData.Cover.TitleOne,
                            displayData.Cover.ValueOne
                        ),
                        DetailsInformationItemType.KeyValue
                    ),
                    CreateInformationItemViewModel(
                        displayData.Excess.TitleOne,
                        displayData.Excess.ValueOne,
                        CreateInformationItemAccessibilityIdentifiers(
                            product.PolicyNumber,
                            displayData.Excess.TitleOne,
                            displayData.Excess.ValueOne
                        ),
                        DetailsInformationItemType.KeyValue
                    ),
                    CreateInformationItemViewModel(
                        displayData.NextMonthlyPremium.TitleOne,
                        displayData.NextMonthlyPremium.ValueOne,
                        CreateInformationItemAccessibilityIdentifiers(
                            product.PolicyNumber,
                            displayData.NextMonthlyPremium.TitleOne,
                            displayData.NextMonthlyPremium.ValueOne
                        ),
                        DetailsInformationItemType.KeyValue
                    )
                });
            }

            var sectionHeader = new DetailsInformationSectionHeaderViewModel()
            {
                Title = ProductDetailStrings.PolicyDetails
            };

            // Wraps all rows in a single section of type Default.
            DetailsInformationViewModel viewModel = new DetailsInformationViewModel()
            {
                Sections = new List<DetailsInformationSectionViewModel>()
                {
                    CreateInformationSectionViewModel(DetailsInformationSectionType.Default, sectionHeader, informationItems)
                }
            };

            return viewModel;
        }

        /// <summary>
        /// Fills the incomplete-data format with the response product help number. The result is
        /// shown as the low-priority status message when the data state is ApiError.
        /// </summary>
        private StatusMessage GetErrorMessage()
        {
            var message = new StatusMessage()
            {
                Message = string.Format(ErrorStrings.IncompleteDataFormat, PhoneNumberStrings.ResponseProductDetailHelpNumber)
            };

            return message;
        }
    }
}
