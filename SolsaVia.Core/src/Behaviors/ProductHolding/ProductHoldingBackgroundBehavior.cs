/*
 * Sends analytics about a customer's product holdings once, on the first successful customer
 * retrieval. Attaching to the bus subscribes to CustomerRetrievalSuccessEvent. The handler reports
 * the party id, then turns the customer's products into a single tag string and a policy count.
 * Afterwards it disposes the subscription and calls the detach callback, so later events are not
 * tracked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Events;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.Behaviors.ProductHolding
{
    public class ProductHoldingBackgroundBehavior : IBackgroundBehavior
    {
        /// <summary>
        /// These keys name the properties in the analytics payloads.
        /// </summary>
        private const string PartyIdKey = "userMDM";
        private const string ProductNameKey = "prodName";
        private const string NumberOfPoliciesKey = "numOfPolicies";

        private Action<IBackgroundBehavior> _onDetach;
        private IDisposable _eventSubscription;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IDictionary<string, string> _productHoldingTagMapper;

        public ProductHoldingBackgroundBehavior(IAnalyticsTracker analyticsTracker)
        {
            _analyticsTracker = analyticsTracker;

            // Keys must match a product's ProductType exactly, including case and the space in
            // "Investment Account". "Protection" and "LifeProtection" are absent because they are
            // resolved from the display name.
            _productHoldingTagMapper = new Dictionary<string, string>
            {
                {"PhysioEssentials", ProductHoldingTags.ProductHoldingHealthcarePhysioEssentialsTag},
                {"CancerEssentials", ProductHoldingTags.ProductHoldingHealthcareCancerEssentialsTag},
                {"FamilyEssentials", ProductHoldingTags.ProductHoldingHealthcareFamilyEssentialsTag},
                {"CorporateMedicalInsurance", ProductHoldingTags.ProductHoldingCorporateMedicalInsuranceTag},
                {"Motorcycle", ProductHoldingTags.ProductHoldingMotorcycleTag},
                {"DistinctHome", ProductHoldingTags.ProductHoldingDistinctHomeTag},
                {"DistinctMotor", ProductHoldingTags.ProductHoldingDistinctMotorTag},
                {"Pet", ProductHoldingTags.ProductHoldingPetTag},
                {"Breakdown", ProductHoldingTags.ProductHoldingBreakdownTag},
                {"AccidentalDeath", ProductHoldingTags.ProductHoldingAccidentalDeathTag},
                {"HeritageEndowment", ProductHoldingTags.ProductHoldingHeritageEndowmentTag},
                {"FamilyPersonalAccident", ProductHoldingTags.ProductHoldingFamilyPersonalAccidentTag},
                {"AccidentalPermanentInjury", ProductHoldingTags.ProductHoldingAccidentalPermanentInjuryTag},
                {"TotsToTeens", ProductHoldingTags.ProductHoldingTotsToTeensTag},
                {"HospitalCashPlan", ProductHoldingTags.ProductHoldingHospitalCashPlanTag},
                {"Pension", ProductHoldingTags.ProductHoldingPensionTag},
                {"Motor", ProductHoldingTags.ProductHoldingMotorTag},
                {"InvestmentBond", ProductHoldingTags.ProductHoldingInvestmentBondTag},
                {"Investment Account", ProductHoldingTags.ProductHoldingInvestmentAccountTag},
                {"IncomeDrawdown", ProductHoldingTags.ProductHoldingIncomeDrawdownTag},
                {"Home", ProductHoldingTags.ProductHoldingHomeTag},
                {"GeneralInvestmentAccount", ProductHoldingTags.ProductHoldingGeneralInvestmentAccountTag},
                {"Annuity", ProductHoldingTags.ProductHoldingAnnuityTag},
                {"PrivateMedicalInsurance", ProductHoldingTags.ProductHoldingPrivateMedicalInsuranceTag},
                {"HeritagePension", ProductHoldingTags.ProductHoldingHeritagePensionTag},
                {"EquityRelease", ProductHoldingTags.ProductHoldingEquityReleaseTag},
                {"HomeRepair", ProductHoldingTags.ProductHoldingResponseTag},
                {"Travel", ProductHoldingTags.ProductHoldingTravelTag},
                {"StocksAndSharesISA", ProductHoldingTags.ProductHoldingStocksAndSharesIsaTag},
                {"SIPP", ProductHoldingTags.ProductHoldingSippTag},
                {"IncomeProtection", ProductHoldingTags.ProductHoldingAlpsIncomeProtectionTag},
                {"HealthcareProtection", ProductHoldingTags.ProductHoldingHealthcareProtectionTag}
            };
        }

        public void AttachToBus(IEventBus eventBus, Action<IBackgroundBehavior> onDetach)
        {
            // The subscription is kept so the handler can dispose it after its single run.
            _eventSubscription = eventBus.Connect<CustomerRetrievalSuccessEvent>(TrackProductHolding);
            _onDetach = onDetach;
        }

        private void TrackProductHolding(CustomerRetrievalSuccessEvent evt)
        {
            // The party id is reported only when it is non-empty. The product holding report below
            // does not depend on it.
            if (evt.Customer.PartyId.IsNotNullOrEmpty())
            {
                var partyIdProperty = new Dictionary<string, object>
                {
                    {PartyIdKey, evt.Customer.PartyId}
                };

                _analyticsTracker.ReportAppState(AccountTags.CustomerPartyIdTag, partyIdProperty);
            }

            var products = evt.Customer.Products;

            if (products.Any())
            {
                var productTags = GetCustomerProductHoldingTag(products);

                // An empty dictionary means no product produced a tag, and then no user action is
                // sent.
                if (productTags.Any())
                {
                    _analyticsTracker.ReportUserAction(AccountTags.CustomerProductHoldingsTag, productTags);
                }
            }

            // Disposing before invoking onDetach ensures no further events reach this instance
            // once it is detached.
            _eventSubscription.TryDispose();
            _onDetach(this);
        }

        /// <summary>
        /// Builds the product tags for a customer. For example, Motor, a Protection product named
        /// "Life Insurance Plan" and an unknown type give the Motor tag followed directly by the
        /// life insurance tag, with no separator, and a count of 2.
        /// </summary>
        private IDictionary<string, object> GetCustomerProductHoldingTag(IList<Product> customerProductList)
        {
            var productNames = new System.Text.StringBuilder();
            // This is a copy, so products can be removed from it while the original list is being
            // enumerated.
            var handledProducts = new List<Product>(customerProductList);

            foreach (var product in customerProductList)
            {
                if (!_productHoldingTagMapper.TryGetValue(product.ProductType, out var productName))
                {
                    switch (product.ProductType)
                    {
                        case "Protection":
                            // Display names are lowercased and then matched against lowercased
                            // phrases, so the matching ignores case.
                            productName = GetProtectionProductTag(product.DisplayName.ToLower());
                            break;
                        case "LifeProtection":
                            productName = GetAlpsLifeProtectionProductTag(product.DisplayName.ToLower());
                            break;
                        default:
                            // Only unrecognised product types reduce the count. A Protection
                            // product whose name matches no phrase stays counted even though it
                            // adds no tag.
                            handledProducts.Remove(product);
                            productName = null;
                            break;
                    }
                }

                // Appending a null name adds nothing, so unmatched products leave no trace in the
                // string.
                productNames.Append(productName);
            }

            var productHoldingTags = new Dictionary<string, object>
            {
                {ProductNameKey, productNames.ToString()},
                {NumberOfPoliciesKey, handledProducts.Count}
            };

            // The payload is returned only if at least one tag was appended, whatever the policy
            // count.
            return productNames.ToString().IsNullOrEmpty()
                ? new Dictionary<string, object>()
                : productHoldingTags;
        }

        /// <summary>
        /// The checks run in order, so a name containing both "life insurance" and "critical
        /// illness" gets the life insurance tag.
        /// </summary>
        private string GetProtectionProductTag(string displayName)
        {
            if (displayName.Contains("Life insurance".ToLower()))
                return ProductHoldingTags.ProductHoldingLifeInsuranceTag;
            else if (displayName.Contains("Critical illness".ToLower()))
                return ProductHoldingTags.ProductHoldingCriticalIllnessTag;
            else if (displayName.Contains("Income protection".ToLower()))
                return ProductHoldingTags.ProductHoldingIncomeProtectionTag;
            else
                return null;
        }

        /// <summary>
        /// This is the same ordered matching as for Protection products, but it maps to the
        /// alternative tags and has no income protection case.
        /// </summary>
        private string GetAlpsLifeProtectionProductTag(string displayName)
        {
            if (displayName.Contains("Life insurance".ToLower()))
                return ProductHoldingTags.ProductHoldingAlpsLifeInsuranceTag;
            else if (displayName.Contains("Critical illness".ToLower()))
                return ProductHoldingTags.ProductHoldingAlpsCriticalIllnessTag;
            else
                return null;
        }
    }
}
