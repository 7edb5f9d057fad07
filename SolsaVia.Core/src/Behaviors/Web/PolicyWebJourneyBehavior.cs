/*
 * Maps insurance products and fixed portal pages to relative portal paths, then turns each path
 * into an authenticated web URI through the deep-link journey behavior. The public methods choose
 * or format a path, some by checking the product's runtime type, ProductType and member number.
 * Every one of them then goes through GenerateWebJourneyUri, which returns null unless the journey
 * status is Success. Path templates come from the portal deep-link string resources; this class
 * only picks the template and fills in policy, member, system or document values.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Models;

namespace SolsaVia.Core.Behaviors.Web
{
    public class PolicyWebJourneyBehavior : IPolicyWebJourneyBehavior
    {
        /// <summary>
        /// Client path segments used by CreatePolicyDocumentsRedirectUrl: Travel and HomeRepair use
        /// Documents, and every other type uses ViewDocuments.
        /// </summary>
        private const string ViewDocumentsPartialPath = "ViewDocuments";
        private const string DocumentsPartialPath = "Documents";

        private readonly IWebDeepLinkJourneyBehavior _deepLinkJourneyBehavior;

        public PolicyWebJourneyBehavior(IWebDeepLinkJourneyBehavior deepLinkJourneyBehavior)
        {
            _deepLinkJourneyBehavior = deepLinkJourneyBehavior;
        }

        public async Task<Uri> GeneratePolicyDocumentsJourney(Product product)
        {
            Throw.IfNull(product, nameof(product));

            // The Bellalin Plus check runs first, so a product that passes it never reaches the
            // Travel/HomeRepair path rules.
            string policyDocumentsUrl = IsBellalinPlusProduct(product) ? CreateBellalinPlusPolicyDocumentsRedirectUrl(product) : CreatePolicyDocumentsRedirectUrl(product);

            return await GenerateWebJourneyUri(policyDocumentsUrl);
        }

        public async Task<Uri> GenerateChangePolicyDetailsJourney(Product product)
        {
            Throw.IfNull(product, nameof(product));

            // Changing details skips the type-specific rules in CreatePolicyDetailsRedirectUrl and
            // uses only the generic details rule.
            return await GenerateWebJourneyUri(CreateDetailsRedirectUrlForProduct(product));
        }

        public async Task<Uri> GenerateViewPolicyDetailsJourney(Product product)
        {
            Throw.IfNull(product, nameof(product));

            return await GenerateWebJourneyUri(CreatePolicyDetailsRedirectUrl(product));
        }

        public async Task<Uri> GenerateMotorPolicyClaimJourney()
        {
            return await GenerateWebJourneyUri(StringResources.PortalDeepLinkPaths.ClaimMotor);
        }

        public async Task<Uri> GenerateHomePolicyClaimJourney()
        {
            return await GenerateWebJourneyUri(StringResources.PortalDeepLinkPaths.ClaimHome);
        }

        public async Task<Uri> GeneratePrivateHealthPolicyDocumentsJourney(string documentsReference)
        {
            // The documents reference is inserted as given, and no product is needed for this
            // path.
            return await GenerateWebJourneyUri(string.Format(StringResources.PortalDeepLinkPaths.DocumentsPathPrivateHealthFormat, documentsReference));
        }

        public async Task<Uri> GeneratePrivateHealthPolicyClaimJourney(Product product)
        {
            // The private health claim and change paths both take the secure policy number first
            // and the secure member number second.
            return await GenerateWebJourneyUri(string.Format(StringResources.PortalDeepLinkPaths.ClaimPathPrivateHealthFormat, product.SecurePolicyNumber, product.SecureMemberNumber));
        }

        public async Task<Uri> GeneratePrivateHealthPolicyChangeJourney(Product product)
        {
            return await GenerateWebJourneyUri(string.Format(StringResources.PortalDeepLinkPaths.ChangePathPrivateHealthFormat, product.SecurePolicyNumber, product.SecureMemberNumber));
        }

        public async Task<Uri> GenerateLockedPolicyUnlockJourney()
        {
            return await GenerateWebJourneyUri(StringResources.PortalDeepLinkPaths.PolicyUnlockPath);
        }

        public async Task<Uri> GenerateOverviewJourney()
        {
            return await GenerateWebJourneyUri(StringResources.PortalDeepLinkPaths.ViewOverview);
        }

        /// <summary>
        /// Public so callers can request any relative portal path directly; a status other than
        /// Success yields null.
        /// </summary>
        public async Task<Uri> GenerateWebJourneyUri(string relativePath)
        {
            WebDeepLinkJourneyResult deeplinkResult = await _deepLinkJourneyBehavior.GetAuthenticatedWebJourney(relativePath);

            return deeplinkResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success ? deeplinkResult.Uri : null;
        }

        private string CreateBellalinPlusPolicyDocumentsRedirectUrl(Product product) => string.Format(StringResources.PortalDeepLinkPaths.BellalinPlusDocumentsPathFormat, product.ProductType, product.SecurePolicyNumber);

        private string CreatePolicyDocumentsRedirectUrl(Product product)
        {
            string productType = product.ProductType;
            // ProductType is compared with exact, case-sensitive equality. Example: HomeRepair
            // gets Documents in the response documents template, Travel gets Documents in the
            // standard template, and any other type gets ViewDocuments in the standard template.
            string clientPath = productType == "Travel" || productType == "HomeRepair" ? DocumentsPartialPath : ViewDocumentsPartialPath;

            return productType == "HomeRepair" ?
                   string.Format(StringResources.PortalDeepLinkPaths.ResponseDocumentsPathFormat, clientPath, product.SecurePolicyNumber) :
                   string.Format(StringResources.PortalDeepLinkPaths.DocumentsPathFormat, clientPath, product.SecurePolicyNumber);
        }

        /// <summary>
        /// All three conditions must hold: a renewable product, the Plus variant, and a type listed
        /// in BellalinPlusProducts. A non-renewable product never counts, whatever its type.
        /// </summary>
        private bool IsBellalinPlusProduct(Product product) => product is RenewableInsuranceProduct renewableProduct &&
                                                            renewableProduct.IsBellalinPlusVariant() &&
                                                            ProductType.BellalinPlusProducts.Any(x => x == product.ProductType);

        /// <summary>
        /// Rules are checked in order and the first match wins. Group products use their system id,
        /// Alps protection products their policy number, and SIPP MyMoney and Travel the minimum
        /// details page. Corporate medical insurance matches only with a member number present, and
        /// everything else goes through the generic details rule.
        /// </summary>
        private string CreatePolicyDetailsRedirectUrl(Product product)
        {
            string redirectUrl;
            if (product is GroupProduct groupProduct)
            {
                redirectUrl = string.Format(StringResources.PortalDeepLinkPaths.GroupProductDetailsPathFormat, groupProduct.SystemId);
            }
            else if (product.IsAlpsProtectionProduct())
            {
                redirectUrl = string.Format(StringResources.PortalDeepLinkPaths.ViewDetailAlpsProductPathFormat, product.SecurePolicyNumber);
            }
            else if (product.ProductType.Equals("SIPP") && product.ProductSubType.Equals("MyMoney"))
            {
                redirectUrl = StringResources.PortalDeepLinkPaths.ViewDetailMinimumPathFormat;
            }
            else if (product.ProductType.Equals("CorporateMedicalInsurance") && product.SecureMemberNumber.IsNotNullOrEmpty())
            {
                // Corporate medical insurance without a member number falls through to the Travel
                // check and then to the generic rule.
                redirectUrl = string.Format(StringResources.PortalDeepLinkPaths.CorporateMedicalInsurancePathFormat, product.SecurePolicyNumber, product.SecureMemberNumber);
            }
            else if (product.ProductType.Equals("Travel"))
            {
                redirectUrl = StringResources.PortalDeepLinkPaths.ViewDetailMinimumPathFormat;
            }
            else
            {
                redirectUrl = CreateDetailsRedirectUrlForProduct(product);
            }

            return redirectUrl;
        }

        /// <summary>
        /// Example: a plain Product gets the minimum details page with no policy number, while a
        /// subclass such as RenewableInsuranceProduct gets the details path filled with its secure
        /// policy number.
        /// </summary>
        private string CreateDetailsRedirectUrlForProduct(Product product) => ShouldViewMinimumDetails(product) ? StringResources.PortalDeepLinkPaths.ViewDetailMinimumPathFormat : string.Format(StringResources.PortalDeepLinkPaths.ViewDetailPathFormat, product.SecurePolicyNumber);

        /// <summary>
        /// Compares the exact runtime type, so a derived product type never counts here even though
        /// it is a Product.
        /// </summary>
        private bool ShouldViewMinimumDetails(Product product) => product.GetType() == typeof(Product);
    }
}
