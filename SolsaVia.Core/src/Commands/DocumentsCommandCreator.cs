/*
 * Builds the async commands behind the documents screens. Each public factory checks its arguments
 * up front, derives an analytics tag from a format string, and returns a command that reports that
 * tag when it runs and then does one of three things. Single current or future documents are
 * fetched through the documents behavior behind a progress popup. Future and previous-year
 * document lists navigate to in-app view models with encoded navigation data. Whole current or
 * previous document sets open the online portal, at a path chosen per product with its own format
 * for Plus variants, and only when the authenticated web journey reports a Digital status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Behaviors.Documents;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using MvvmCross.ViewModels;

namespace SolsaVia.Core.Commands
{
    public class DocumentsCommandCreator : IDocumentsCommandCreator
    {
        /// <summary>
        /// Resolves portal paths into authenticated journey results; only the online-documents
        /// commands use it.
        /// </summary>
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IDocumentsBehavior _documentsBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ISimplePopupPresenter _simplePopupPresenter;
        private readonly ISimpleNavigator _simpleNavigator;
        private readonly IWebNavigator _webNavigator;

        /// <summary>
        /// The first parameter is stored as the deep-link journey behavior used for all portal
        /// navigation in this class.
        /// </summary>
        public DocumentsCommandCreator(
            IWebDeepLinkJourneyBehavior documentsWebJourneyBehavior,
            IDocumentsBehavior documentsBehavior,
            IAnalyticsTracker analyticsTracker,
            ISimplePopupPresenter simplePopupPresenter,
            ISimpleNavigator simpleNavigator,
            IWebNavigator webNavigator)
        {
            _webDeepLinkJourneyBehavior = documentsWebJourneyBehavior;
            _documentsBehavior = documentsBehavior;
            _analyticsTracker = analyticsTracker;
            _simplePopupPresenter = simplePopupPresenter;
            _simpleNavigator = simpleNavigator;
            _webNavigator = webNavigator;
        }

        public IAsyncCommand CreateViewCurrentDocumentCommand(PolicyDocument policyDocument, string tagIdentifier)
        {
            // The guards run when the command is created, not when it executes, so a null document
            // or an empty identifier fails at the call site rather than on tap.
            Throw.IfNull(policyDocument, nameof(policyDocument));
            Throw.IfNullOrEmpty(tagIdentifier, nameof(tagIdentifier));

            // The identifier is slotted into the current-document format; the future-document
            // command uses the same identifier with its own format, and that tag is the only
            // difference between the two single-document commands.
            var tag = string.Format(StringResources.Analytics.DocumentsTags.CurrentDocumentTappedTagFormat, tagIdentifier);

            return CreateViewSingleDocumentCommand(policyDocument, tag);
        }

        public IAsyncCommand CreateViewCurrentDocumentsCommand(Product product)
        {
            Throw.IfNull(product, nameof(product));

            // ProductType is lower-cased for the tag, so "Travel" becomes "travel"; a null
            // ProductType would throw here, at creation time.
            var analyticsTag = string.Format(StringResources.Analytics.DocumentsTags.CurrentDocumentsTappedTagFormat, product.ProductType.ToLower());

            // Current and previous document sets open the same portal page for the product; only
            // the analytics tag differs.
            return CreateViewAllDocumentsOnlineCommand(product, analyticsTag);
        }

        public IAsyncCommand CreateViewFutureDocumentCommand(PolicyDocument policyDocument, string tagIdentifier)
        {
            Throw.IfNull(policyDocument, nameof(policyDocument));
            Throw.IfNullOrEmpty(tagIdentifier, nameof(tagIdentifier));

            var tag = string.Format(StringResources.Analytics.DocumentsTags.FutureDocumentTappedTagFormat, tagIdentifier);

            return CreateViewSingleDocumentCommand(policyDocument, tag);
        }

        public IAsyncCommand CreateViewFutureDocumentsCommand(IList<PolicyDocument> documents, string tagIdentifier, string securePolicyNumber)
        {
            // Validation happens before the command exists; the list must pass IfNullOrSmall with
            // a minimum of 1, and the identifier and policy number must be non-empty.
            Throw.IfNullOrSmall(documents, 1, nameof(documents));
            Throw.IfNullOrEmpty(tagIdentifier, nameof(tagIdentifier));
            Throw.IfNullOrEmpty(securePolicyNumber, nameof(securePolicyNumber));

            // The work is synchronous, so the lambda returns a completed task instead of being
            // async.
            return new NonMvvmCrossAsyncCommand(() =>
            {
                var analyticsTag = string.Format(StringResources.Analytics.DocumentsTags.FutureDocumentsTappedTagFormat, tagIdentifier);
                _analyticsTracker.ReportUserAction(analyticsTag);

                var navigationData = new FutureDocumentsNavigationData
                {
                    Documents = documents,
                    Identifier = tagIdentifier,
                    SecurePolicyNumber = securePolicyNumber
                };

                // FutureDocumentsViewModel receives the documents, identifier and secure policy
                // number as a dictionary built by EncodeIntoDictionary rather than as a typed
                // object.
                _simpleNavigator.NavigateTo<ViewModels.Documents.FutureDocumentsViewModel>(navigationData.EncodeIntoDictionary());

                return System.Threading.Tasks.Task.CompletedTask;
            });
        }

        public IAsyncCommand CreateViewPreviousYearDocumentsCommand(IList<PolicyDocument> documents, string tagIdentifier, string securePolicyNumber, string year)
        {
            Throw.IfNullOrSmall(documents, 1, nameof(documents));
            Throw.IfNullOrEmpty(tagIdentifier, nameof(tagIdentifier));
            Throw.IfNullOrEmpty(securePolicyNumber, nameof(securePolicyNumber));
            Throw.IfNullOrEmpty(year, nameof(year));

            return new NonMvvmCrossAsyncCommand(() =>
            {
                // Same flow as the future-documents command, with the previous-year tag format and
                // the year added to the navigation data.
                var analyticsTag = string.Format(StringResources.Analytics.DocumentsTags.PreviousYearTappedTagFormat, tagIdentifier);
                _analyticsTracker.ReportUserAction(analyticsTag);

                var navigationData = new PreviousYearDocumentsNavigationData
                {
                    Documents = documents,
                    Identifier = tagIdentifier,
                    SecurePolicyNumber = securePolicyNumber,
                    Year = year
                };

                _simpleNavigator.NavigateTo<ViewModels.Documents.PreviousYearDocumentsViewModel>(navigationData.EncodeIntoDictionary());

                return System.Threading.Tasks.Task.CompletedTask;
            });
        }

        public IAsyncCommand CreateViewPreviousDocumentsCommand(Product product)
        {
            Throw.IfNull(product, nameof(product));

            var analyticsTag = string.Format(StringResources.Analytics.DocumentsTags.PreviousDocumentsTappedTagFormat, product.ProductType.ToLower());

            return CreateViewAllDocumentsOnlineCommand(product, analyticsTag);
        }

        #region Private methods

        /// <summary>
        /// The lambda defers the fetch, so nothing is reported or loaded until the command
        /// executes.
        /// </summary>
        private IAsyncCommand CreateViewSingleDocumentCommand(PolicyDocument policyDocument, string analyticsTag) =>
            new NonMvvmCrossAsyncCommand(() => ViewSingleDocumentCommand(policyDocument, analyticsTag));

        private async System.Threading.Tasks.Task ViewSingleDocumentCommand(PolicyDocument policyDocument, string analyticsTag)
        {
            // Order matters: the tap is reported, the loading popup is shown, and only then is the
            // document fetch awaited.
            _analyticsTracker.ReportUserAction(analyticsTag);

            _simplePopupPresenter.ShowProgress(Bellalin.Mobile.ViewModels.Resources.DocumentsStrings.LoadingDocumentText);
            await _documentsBehavior.GetPolicyDocument(policyDocument);
        }

        /// <summary>
        /// The portal path is built eagerly, so it reflects the product's state at the moment the
        /// command is created, not when it is tapped.
        /// </summary>
        private IAsyncCommand CreateViewAllDocumentsOnlineCommand(Product product, string analyticsTag)
        {
            var policyDocumentsPath = GeneratePolicyDocumentsPath(product);

            return CreateWebNavigationCommand(policyDocumentsPath, analyticsTag);
        }

        private IAsyncCommand CreateWebNavigationCommand(string redirectUri, string analyticsTag) =>
            new NonMvvmCrossAsyncCommand(() => PerformWebNavigationCommand(redirectUri, analyticsTag));

        private async System.Threading.Tasks.Task PerformWebNavigationCommand(string redirectUri, string analyticsTag)
        {
            // Analytics is reported before the journey is requested, so a tap counts even when the
            // journey comes back non-digital and nothing opens.
            _analyticsTracker.ReportUserAction(analyticsTag);
            var webJourneyResult = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(redirectUri);
            // Any status other than Digital leaves the user where they are; only a Digital
            // result's Uri is passed to OpenUrlInternally.
            if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Digital)
            {
                _webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
            }
        }

        private static string GeneratePolicyDocumentsPath(Product product)
        {
            // Plus variants use a format that takes both the lower-cased product type and the
            // policy number; all other products use a per-type format that takes the policy number
            // alone.
            return IsBellalinPlusProduct(product)
                ? CreateBellalinPlusPolicyDocumentsRedirectUrl(product)
                : CreatePolicyDocumentsRedirectUrl(product);
        }

        private static string CreatePolicyDocumentsRedirectUrl(Product product)
        {
            var formatString = string.Empty;

            // Matching is exact and case-sensitive. "Travel" and "Pension" get their own formats,
            // while any other value, such as "travel" or "Home", falls to the view-documents
            // format.
            switch (product.ProductType)
            {
                case "Travel":
                    formatString = StringResources.PortalDeepLinkPaths.DocumentsPathDocumentsFormat;
                    break;
                case "Pension":
                    formatString = StringResources.PortalDeepLinkPaths.DocumentsPathPensionDocumentsFormat;
                    break;
                default:
                    formatString = StringResources.PortalDeepLinkPaths.DocumentsPathViewDocumentsFormat;
                    break;
            }

            return string.Format(formatString, product.SecurePolicyNumber);
        }

        /// <summary>
        /// Argument order matters: index 0 is the lower-cased type and index 1 is the secure policy
        /// number, so a "Motor" product supplies "motor" first.
        /// </summary>
        private static string CreateBellalinPlusPolicyDocumentsRedirectUrl(Product product) =>
            string.Format(StringResources.PortalDeepLinkPaths.BellalinPlusDocumentsPathFormat,
                          product.ProductType.ToLower(),
                          product.SecurePolicyNumber);

        /// <summary>
        /// All three conditions must hold: the product is a RenewableInsuranceProduct, it is a Plus
        /// variant, and its type is listed in BellalinPlusProducts.
        /// </summary>
        private static bool IsBellalinPlusProduct(Product product)
        {
            // The as-cast makes non-renewable products return false without throwing, and &&
            // short-circuits, so the variant and type checks run only on renewable products.
            var renewableInsuranceProduct = product as RenewableInsuranceProduct;

            return renewableInsuranceProduct != null &&
                renewableInsuranceProduct.IsBellalinPlusVariant() &&
                ProductType.BellalinPlusProducts.Any(x => x == product.ProductType);
        }

        #endregion
    }
}
