/*
 * Builds DetailsViewModel objects for home products: the full detail view through Create and the
 * buildings and contents sub-views. Create converts the product to display data, picks a title by
 * variant and builds the header, call-to-action, status and information parts. Variant products
 * get a fixed active header instead of a calculated validity state, and never get a status
 * section. The display data state drives the rest. ApiError reports an analytics app state and
 * leaves status null. Anything short of Success with clickable items falls back to the
 * insufficient-information view.
 */
using Bellalin.Mobile.Application.Support.Calculator;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Details.ViewModels.Header;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Details.ViewModels.Status;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Header;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Status;
using SolsaVia.Core.Converter;
using SolsaVia.Core.Models.DisplayData.Products;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Home;
using Bellalin.Mobile.ViewModels.Support.Products;
using System.Collections.Generic;
using System.Linq;
using Product = Bellalin.Mobile.Models.Products.Product;

namespace SolsaVia.Core.ViewModels.Products.Detail.Home
{
    public class HomeDetailsViewModelCreator : BaseDetailsViewModelCreator, IHomeDetailsViewModelCreator
    {
        private readonly IPolicyValidityStateCalculator _policyStateCalculator;
        private readonly IProductDisplayDataConverter<HomeProduct, HomeDisplayData> _displayDataConverter;
        private readonly IProductDetailsStatusViewModelCreator<StatableInsuranceProduct> _statusCreator;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IHomeDetailsInformationViewModelCreator _informationCreator;

        /// <summary>
        /// Shared by the headers of the full view and both sub-views.
        /// </summary>
        private const string HomeImageName = "icon_card_home";

        public HomeDetailsViewModelCreator(IProductDetailsHeaderViewModelCreator headerViewModelCreator, IPolicyValidityStateCalculator policyStateCalculator, IProductDisplayDataConverter<HomeProduct, HomeDisplayData> displayDataConverter, IProductDetailsStatusViewModelCreator<StatableInsuranceProduct> statusCreator, IAnalyticsTracker analyticsTracker, IHomeDetailsInformationViewModelCreator informationCreator) : base(headerViewModelCreator)
        {
            _policyStateCalculator = policyStateCalculator;
            _displayDataConverter = displayDataConverter;
            _statusCreator = statusCreator;
            _analyticsTracker = analyticsTracker;
            _informationCreator = informationCreator;
        }

        /// <summary>
        /// clickableItems and statusCommand default to null. A null clickableItems always leads to
        /// the insufficient-information view, and a null statusCommand leaves any status call to
        /// action without a command.
        /// </summary>
        public DetailsViewModel Create(HomeProduct product,
                                       IList<BaseDetailsCallToActionItemViewModel> callToActions,
                                       ISimplePopupPresenter simplePopupPresenter,
                                       IList<DetailsInformationSectionViewModel> clickableItems = null,
                                       IAsyncCommand statusCommand = null)
        {
            // Only product and callToActions are checked. simplePopupPresenter is passed on
            // unchecked.
            Throw.IfNull(product, nameof(product));
            Throw.IfNull(callToActions, nameof(callToActions));

            var displayData = _displayDataConverter.GetDetailsDisplayData(product);

            string title = ProductStrings.HomeInsurance;
            if (product.IsBellalinPlusVariant())
            {
                title = ProductStrings.BellalinPlusHomeCover;
            }

            var header = CreateHomeProductHeaderViewModel(title, product);

            return new DetailsViewModel(header,
                                        CreateCallToActionViewModel(callToActions),
                                        GetStatusViewModel(product, displayData, statusCommand),
                                        GetInformationViewModel(product, displayData, clickableItems, simplePopupPresenter));
        }

        public DetailsViewModel CreateBuildings(HomeProduct product, IList<BaseDetailsCallToActionItemViewModel> callToActions)
        {
            Throw.IfNull(product, nameof(product));
            Throw.IfNull(callToActions, nameof(callToActions));

            var header = CreateHomeProductHeaderViewModel(ProductDetailStrings.BuildingsCover, product);

            // Sub-views have no status section and skip the display data conversion entirely.
            return new DetailsViewModel(header, CreateCallToActionViewModel(callToActions), null, GetBuildingsInformationViewModel(product));
        }
        public DetailsViewModel CreateContents(HomeProduct product, IList<BaseDetailsCallToActionItemViewModel> callToActions)
        {
            Throw.IfNull(product, nameof(product));
            Throw.IfNull(callToActions, nameof(callToActions));

            var header = CreateHomeProductHeaderViewModel(ProductDetailStrings.ContentsCover, product);

            return new DetailsViewModel(header, CreateCallToActionViewModel(callToActions), null, GetContentsInformationViewModel(product));
        }

        private DetailsHeaderViewModel CreateHomeProductHeaderViewModel(string title, HomeProduct product)
        {
            DetailsHeaderViewModel header;
            // Non-variant products take their status from the policy state calculator. The variant
            // path below always shows a normal status image, the Active text and Positive
            // severity.
            if (!product.IsBellalinPlusVariant())
            {
                header = CreateHeaderViewModel(title, HomeImageName, _policyStateCalculator.GetState(product));
            }
            else
            {
                header = new DetailsHeaderViewModel();
                header.Title = title;
                header.ImageName = HomeImageName;
                header.StatusImage = "details_header_status_normal";
                header.StatusText = ProductDetailStrings.Active;
                header.StatusSeverity = StatusSeverity.Positive;
            }

            return header;
        }

        private DetailsStatusViewModel GetStatusViewModel(HomeProduct product, HomeDisplayData displayData, IAsyncCommand statusCommand)
        {
            DetailsStatusViewModel statusModel = null;
            // On ApiError no status model is built, and one app-state event is reported per Create
            // call, with a variant-specific tag when applicable.
            if (displayData.State == ProductDataState.ApiError)
            {
                string apiErrorAnalyticsTag = HomeDetailTags.HomeDetailApiErrorTag;
                if (product.IsBellalinPlusVariant())
                {
                    apiErrorAnalyticsTag = HomeDetailTags.HomeDetailBellalinPlusApiErrorTag;
                }
                _analyticsTracker.ReportAppState(apiErrorAnalyticsTag);
            }
            else
            {
                // Variant products get a null status model even when the data loaded.
                if (!product.IsBellalinPlusVariant())
                {
                    statusModel = _statusCreator.Create(product);

                    if (product.Renewal == null)
                    {
                        // Without a Renewal the call to action is dropped. For example, Renewal
                        // null makes it null here, so the check below skips it and the renew
                        // command is never attached.
                        statusModel.CallToActionViewModel = null;
                    }

                    // Also covers a status model that the status creator built without a call to
                    // action.
                    if (statusModel.CallToActionViewModel != null)
                    {
                        statusModel.CallToActionViewModel.CallToActionCommand = statusCommand;
                    }
                }
            }
            return statusModel;
        }

        private DetailsInformationViewModel GetInformationViewModel(HomeProduct product, HomeDisplayData displayData, IList<DetailsInformationSectionViewModel> clickableItems, ISimplePopupPresenter simplePopupPresenter)
        {
            DetailsInformationViewModel informationModel;

            // All three conditions must hold. For example, Success with an empty list (an
            // unhandled cover type) or any ApiError state both go to the else branch, which builds
            // the fallback from displayData.PolicyNumber.
            if (displayData.State == ProductDataState.Success && clickableItems != null && clickableItems.Any())
            {
                informationModel = _informationCreator.Create(product, displayData, clickableItems, simplePopupPresenter);
            }
            else
            {
                informationModel = GetInsufficientInformation(displayData.PolicyNumber);
            }

            return informationModel;
        }

        private DetailsInformationViewModel GetBuildingsInformationViewModel(HomeProduct product)
        {
            // Sub-views call the information creator directly, with no display data or state
            // check.
            return _informationCreator.CreateBuildings(product);
        }

        private DetailsInformationViewModel GetContentsInformationViewModel(HomeProduct product)
        {
            return _informationCreator.CreateContents(product);
        }
    }
}
