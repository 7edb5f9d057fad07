/*
 * View model for the home product detail screen. InitializeDisplayModel resolves a renew command
 * and picks clickable cover sections from the product's cover type. It passes both to the details
 * creator, which builds DisplayModel, and then sets and announces the title. Analytics tags for
 * the page, help, claim, documents and cover actions go through GetReportingTagForProduct with the
 * _bellalinPlusTags map. The feedback component has its timer reset when the view initialises and
 * evaluates the user once the view is visible. As an ISurveyListener, the view model records a
 * user action when a survey is shown.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Behaviors.Web;
using Bellalin.Mobile.Behaviors.Web.Data;
using Bellalin.Mobile.Components.Analytics;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Repositories;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.Commands;
using SolsaVia.Core.Services;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Home;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.Products.Detail.Home
{
    public class HomeDetailViewModel : BaseHomeDetailViewModel, ISurveyListener
    {
        /// <summary>
        /// Stays null until InitializeDisplayModel runs, so Title returns null before then.
        /// </summary>
        private string _title;
        private readonly IProductDiagnosticsOperationService _productDiagnosticsOperationService;
        private readonly ILazyResolver _lazyResolver;
        private readonly IUserFeedbackComponent _userFeedbackComponent;

        public override string Title => _title;

        /// <summary>
        /// Page and action tags are swapped for their premium-variant equivalents through the
        /// _bellalinPlusTags map.
        /// </summary>
        protected override string AnalyticsPageTag
        {
            get => GetReportingTagForProduct(HomeDetailTags.HomeDetailPageTag, _bellalinPlusTags);
        }

        protected override string AnalyticsHelpTag
        {
            get => GetReportingTagForProduct(HomeDetailTags.HomeDetailHelpActionTag, _bellalinPlusTags);
        }

        protected override string AnalyticsClaimTag
        {
            get => GetReportingTagForProduct(HomeDetailTags.HomeDetailMakeClaimActionTag, _bellalinPlusTags);
        }

        protected override string AnalyticsDocumentsTag
        {
            get => GetReportingTagForProduct(HomeDetailTags.HomeDetailViewDocumentsActionTag, _bellalinPlusTags);
        }

        protected override string AnalyticsChangeTag
        {
            // Not routed through the variant map, and the map has no entry for this tag, so both
            // variants report the same change-policy tag.
            get => HomeDetailTags.HomeDetailChangePolicyActionTag;
        }

        /// <summary>
        /// Keys are the standard tags and values their variant replacements. The buildings and
        /// contents entries are used by the cover commands rather than by the property overrides.
        /// The renew, change and survey tags have no entry here.
        /// </summary>
        private readonly IDictionary<string, string> _bellalinPlusTags = new Dictionary<string, string> {
            [HomeDetailTags.HomeDetailPageTag] = HomeDetailTags.HomeDetailBellalinPlusPageTag,
            [HomeDetailTags.HomeDetailHelpActionTag] = HomeDetailTags.HomeDetailBellalinPlusHelpActionTag,
            [HomeDetailTags.HomeDetailMakeClaimActionTag] = HomeDetailTags.HomeDetailBellalinPlusMakeClaimActionTag,
            [HomeDetailTags.HomeDetailViewDocumentsActionTag] = HomeDetailTags.HomeDetailBellalinPlusViewDocumentsActionTag,
            [HomeDetailTags.HomeDetailBuildingsCoverActionTag] = HomeDetailTags.HomeDetailBellalinPlusBuildingsCoverActionTag,
            [HomeDetailTags.HomeDetailContentsCoverActionTag] = HomeDetailTags.HomeDetailBellalinPlusContentsCoverActionTag
        };

        public HomeDetailViewModel(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IAnalyticsTracker analyticsTracker, IPolicyWebJourneyBehavior policyWebJourneyBehavior, IHomeDetailsViewModelCreator detailsViewModelCreator, IProductDiagnosticsOperationService productDiagnosticsOperationService, ILazyResolver lazyResolver, IBasicRepository<Customer> customerRepository, IWebNavigator webNavigator, IUserFeedbackComponent userFeedbackComponent) : base(webDeepLinkJourneyBehavior, analyticsTracker, policyWebJourneyBehavior, detailsViewModelCreator, customerRepository, webNavigator)
        {
            _productDiagnosticsOperationService = productDiagnosticsOperationService;
            _lazyResolver = lazyResolver;
            _userFeedbackComponent = userFeedbackComponent;
        }

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();
            // Passes this view model as the ISurveyListener argument and uses "ProductDetails" as
            // the view name for the evaluation.
            _userFeedbackComponent.EvaluateUserForFeedback(this, "ProductDetails");
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // Runs after the base initialisation and before the view becomes visible, so the
            // evaluation in ViewIsVisible follows a fresh timer.
            _userFeedbackComponent.ResetTimer();
        }

        protected override void InitializeDisplayModel(string securePolicyNumber)
        {
            base.InitializeDisplayModel(securePolicyNumber);
            // Resolved by name on every call to InitializeDisplayModel rather than injected
            // through the constructor.
            IRenewCommandCreator commandCreator = _lazyResolver.Resolve<IRenewCommandCreator>("RenewCommandCreator");
            // The command targets HomeInsuranceProduct.SecurePolicyNumber, not the
            // securePolicyNumber argument.
            IAsyncCommand renewCommand = commandCreator.CreateRenewCommand(HomeDetailTags.HomeDetailRenewActionTag, HomeInsuranceProduct.SecurePolicyNumber);

            // renewCommand arrives in the creator as statusCommand. It is attached only when the
            // product is not the variant, the data loaded without an API error and the product has
            // a Renewal.
            DisplayModel = DetailsViewModelCreator.Create(HomeInsuranceProduct, GetCallToActionViewModelItems(), SimplePopupPresenter, GetClickableItems(), renewCommand);
            // Reported after DisplayModel is assigned, so the diagnostics operation ends once the
            // screen model exists.
            _productDiagnosticsOperationService.ProductOperationEnded(HomeInsuranceProduct, StringResources.AppDynamics.Operations.ProductViewDetailsFormat);

            _title = GetProductTitle();
            // Title has no notifying setter, so the change is raised by hand for bound views to
            // re-read it.
            RaisePropertyChanged(nameof(Title));
        }

        private string GetProductTitle()
        {
            if (HomeInsuranceProduct.IsBellalinPlusVariant())
            {
                return ViewTitleStrings.BellalinPlusHomeProductDetailsTitle;
            }

            return ViewTitleStrings.HomeProductDetailsTitle;
        }

        private IList<DetailsInformationSectionViewModel> GetClickableItems()
        {
            IList<DetailsInformationSectionViewModel> clickableItems = new List<DetailsInformationSectionViewModel>();
            // Any other cover type adds nothing. The empty list then makes the creator show the
            // insufficient-information view instead of the detailed one.
            switch (HomeInsuranceProduct.CoverType)
            {
                case HomeCoverType.Buildings:
                    clickableItems.Add(CreateClickableSection(ProductDetailStrings.BuildingsCover, DoGoBuildingsCoverCommand));
                    break;
                case HomeCoverType.Contents:
                    clickableItems.Add(CreateClickableSection(ProductDetailStrings.ContentsCover, DoGoContentsCoverCommand));
                    break;
                case HomeCoverType.All:
                    clickableItems.Add(CreateClickableSection(ProductDetailStrings.BuildingsCover, DoGoBuildingsCoverCommand));
                    clickableItems.Add(CreateClickableSection(ProductDetailStrings.ContentsCover, DoGoContentsCoverCommand));
                    break;
            }

            return clickableItems;
        }

        /// <summary>
        /// A clickable section has a header but null InformationItems. Tapping runs clickTask
        /// through the wrapping async command.
        /// </summary>
        private DetailsInformationSectionViewModel CreateClickableSection(string headerTitle, System.Func<Task> clickTask)
        {
            var clickableItem = new DetailsInformationSectionHeaderViewModel
            {
                Title = headerTitle
            };

            var clickableSection = new DetailsInformationSectionViewModel
            {
                Header = clickableItem,
                InformationItems = null,
                SectionType = DetailsInformationSectionType.Clickable,
                SectionClickedCommand = new NonMvvmCrossAsyncCommand(clickTask)
            };

            return clickableSection;
        }

        private Task DoGoBuildingsCoverCommand()
        {
            // The action is reported before navigation, using the variant's cover tag when the map
            // applies.
            AnalyticsTracker.ReportUserAction(GetReportingTagForProduct(HomeDetailTags.HomeDetailBuildingsCoverActionTag, _bellalinPlusTags));

            SimpleNavigator.NavigateTo<BuildingsCoverDetailViewModel>(GetProductNavigationData());
            // Nothing is awaited, so an already completed task is returned to satisfy the
            // command's Func<Task>.
            return Task.CompletedTask;
        }

        private Task DoGoContentsCoverCommand()
        {
            AnalyticsTracker.ReportUserAction(GetReportingTagForProduct(HomeDetailTags.HomeDetailContentsCoverActionTag, _bellalinPlusTags));
            SimpleNavigator.NavigateTo<ContentsCoverDetailViewModel>(GetProductNavigationData());
            return Task.CompletedTask;
        }

        private IDictionary<string, string> GetProductNavigationData()
        {
            // Only PolicyNumber is encoded, not SecurePolicyNumber, so the cover screens receive
            // just that key.
            return new PolicyNumberNavigationData { PolicyNumber = HomeInsuranceProduct.PolicyNumber }.EncodeIntoDictionary();
        }

        public void OnSurveyShown(string viewName)
        {
            // viewName is ignored, and every survey shown reports the same tag regardless of
            // product variant.
            AnalyticsTracker.ReportUserAction(HomeDetailTags.QualtricsTag);
        }
    }
}
