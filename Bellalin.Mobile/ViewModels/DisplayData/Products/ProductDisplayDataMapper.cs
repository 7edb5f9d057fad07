/*
 * Builds the card from two text rows tagged with the secure policy number, marks it as loading
 * until the product finishes loading, and asks the command creator factory for the creator of the
 * product's display data type. When that factory returns null, the card gets no tap and no
 * actions. Otherwise the validity state, which is calculated only for an InsuranceProduct and
 * taken as Active for every other product, decides the renewal actions and the call line.
 * GetDisplayDataType is public and static, so other code can reuse the same card-type choice.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Calculator;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.Presentation.Details.ViewModels.Header;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.DisplayData.Products
{
    /// <summary>
    /// Card of an unlocked policy: its name, its policy number, a tap that opens its details
    /// through the command creator of its card type, and that creator's other actions where the
    /// policy's state calls for them (renewal while due, the outstanding-query line while a query
    /// is open).
    /// </summary>
    public class ProductDisplayDataMapper : IProductDisplayDataMapper
    {
        /// <summary>
        /// These strings are compared with ==, which is ordinal, so their case must match exactly.
        /// </summary>
        private const string AnnuityProductType = "Annuity";
        private const string BulkPurchaseSubType = "BulkPurchase";
        private const string CanarySubType = "Canary";
        private const string SimpleLifeSubType = "SimpleLife";

        private readonly IDisplayDataCommandCreatorFactory _commandCreatorFactory;
        private readonly IPolicyValidityStateCalculator _policyValidityStateCalculator;

        public ProductDisplayDataMapper(IDisplayDataCommandCreatorFactory commandCreatorFactory, IPolicyValidityStateCalculator policyValidityStateCalculator)
        {
            _commandCreatorFactory = commandCreatorFactory;
            _policyValidityStateCalculator = policyValidityStateCalculator;
        }

        public virtual CardDisplayData GetDisplayData(Product product)
        {
            var elements = new List<ElementViewModel>
            {
                new ElementTextViewModel(product.DisplayName, ElementTextStyle.Title) { DataContext = product.SecurePolicyNumber },
                new ElementTextViewModel(product.PolicyNumber, ElementTextStyle.Detail) { DataContext = product.SecurePolicyNumber }
            };

            // IsLoading is the inverse of IsLoadingCompleted. A product that is still loading
            // shows a loading card, which still gets its commands below.
            var displayData = new CardDisplayData
            {
                Tag = product.SecurePolicyNumber,
                Elements = elements,
                IsLoading = !product.IsLoadingCompleted
            };

            var commandCreator = _commandCreatorFactory.GetDisplayDataCommandCreator(GetDisplayDataType(product));
            // A null creator means the card type has no commands. The card is still returned, but
            // it cannot be tapped and has no actions.
            if (commandCreator != null)
            {
                displayData.DisplayDataTappedCommand = commandCreator.CreateViewDetailsCommand(product);
                var state = product is InsuranceProduct insurance ? _policyValidityStateCalculator.GetState(insurance) : PolicyValidityState.Active;
                // When IsRenewable holds, both renew commands are built. In RenewableSoon the
                // view-renewal command is built even if IsRenewable is false for that state.
                var renewalReady = ProductDetailsHeaderViewModelCreator.IsRenewable(state);
                // AddActions takes five slots in a fixed order, and a null slot passes no command.
                // The call uses the OutstandingQuery line when the state is one of the
                // calculator's outstanding-query states, and the Provider line otherwise.
                displayData.AddActions(commandCreator.CreateContactUsCommand(product.PolicyNumber),
                    renewalReady ? commandCreator.CreateRenewCommand(product.SecurePolicyNumber) : null,
                    renewalReady || state == PolicyValidityState.RenewableSoon ? commandCreator.CreateViewRenewCommand(product.SecurePolicyNumber) : null,
                    commandCreator.CreateCallCommand(PolicyValidityStateCalculator.OutstandingQueryStates.Contains(state) ? PhoneNumber.OutstandingQuery : PhoneNumber.Provider, product.PolicyNumber),
                    commandCreator.CreateWebManagementCommand(product.PolicyNumber));
            }

            return displayData;
        }

        /// <summary>
        /// The card type of a product, which picks the commands of its card.
        /// </summary>
        public static DisplayDataType GetDisplayDataType(Product product)
        {
            // Cases are tested in order and the first match wins, so each guarded case must stay
            // above the unguarded case of the same type. For example, a home product of sub-type
            // "Canary" that is also a Bellalin Plus variant gets AMPBellalinPlusHome.
            switch (product)
            {
                case BellalinOnlineMotorProduct _:
                    return DisplayDataType.AMPBellalinOnlineMotor;
                case MotorProduct motor when motor.IsBellalinPlusVariant():
                    return DisplayDataType.AMPBellalinPlusMotor;
                case MotorProduct _:
                    return DisplayDataType.AMPMotor;
                case HomeProduct home when home.IsBellalinPlusVariant():
                    return DisplayDataType.AMPBellalinPlusHome;
                case HomeProduct home when home.ProductSubType == CanarySubType:
                    return DisplayDataType.AMPCanaryHome;
                case HomeProduct _:
                    return DisplayDataType.AMPHome;
                case TravelProduct _:
                    return DisplayDataType.AMPTravel;
                case PrivateHealthInsuranceProduct _:
                    return DisplayDataType.AMPPrivateHealth;
                case ResponseProduct _:
                    return DisplayDataType.AMPHeatingBoiler;
                case ProtectionProduct protection:
                    return GetProtectionDisplayDataType(protection);
                // Income drawdown is recognised by the exact ProductType string "IncomeDrawdown".
                case PensionProduct pension when pension.ProductType == "IncomeDrawdown":
                    return DisplayDataType.AMPIncomeDrawdown;
                case PensionProduct _:
                    return DisplayDataType.AMPPension;
                case InvestmentProduct _:
                    return DisplayDataType.AMPInvestmentBond;
                case GroupProduct _:
                    return DisplayDataType.AMPGroupProduct;
                case MyMoneyProduct _:
                    return DisplayDataType.AMPMyMoney;
                // Reached only by products that match none of the types above. An "Annuity"
                // product type with sub-type "BulkPurchase" gets the bulk-purchase card; any other
                // sub-type gets the plain annuity card.
                case Product annuity when annuity.ProductType == AnnuityProductType:
                    return annuity.ProductSubType == BulkPurchaseSubType ? DisplayDataType.AMPBulkPurchaseAnnuity : DisplayDataType.AMPAnnuity;
                default:
                    return DisplayDataType.AMPMinimumDataDisplay;
            }
        }

        private static DisplayDataType GetProtectionDisplayDataType(ProtectionProduct protection)
        {
            var criticalIllness = protection.ProtectionType == ProtectionType.CriticalIllness;
            // An Alps SimpleLife product gets the simple life card whatever its protection type,
            // so this test must run before the critical-illness split below.
            if (protection.IsAlpsProtectionProduct() && protection.ProductSubType == SimpleLifeSubType)
            {
                return DisplayDataType.RProtectionAlpsSimpleLife;
            }

            if (protection.IsAlpsProtectionProduct())
            {
                return criticalIllness ? DisplayDataType.RProtectionAlpsCriticalIllness : DisplayDataType.RProtectionAlpsLife;
            }

            // Other life cover opens the shared protection detail screen (the AMP life card).
            return criticalIllness ? DisplayDataType.RProtectionCriticalIllness : DisplayDataType.AMPLife;
        }
    }
}
