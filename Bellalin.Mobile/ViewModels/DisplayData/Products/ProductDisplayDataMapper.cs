using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.DisplayData.Products
{
    /// <summary>
    /// Card of an unlocked policy: its name, its policy number, and a tap that opens its details
    /// through the command creator of its card type.
    /// </summary>
    public class ProductDisplayDataMapper : IProductDisplayDataMapper
    {
        private readonly IDisplayDataCommandCreatorFactory _commandCreatorFactory;

        public ProductDisplayDataMapper(IDisplayDataCommandCreatorFactory commandCreatorFactory)
        {
            _commandCreatorFactory = commandCreatorFactory;
        }

        public virtual CardDisplayData GetDisplayData(Product product)
        {
            var elements = new List<ElementViewModel>
            {
                new ElementTextViewModel(product.DisplayName, ElementTextStyle.Title) { DataContext = product.SecurePolicyNumber },
                new ElementTextViewModel(product.PolicyNumber, ElementTextStyle.Detail) { DataContext = product.SecurePolicyNumber }
            };

            var displayData = new CardDisplayData
            {
                Tag = product.SecurePolicyNumber,
                Elements = elements,
                IsLoading = !product.IsLoadingCompleted
            };

            var commandCreator = _commandCreatorFactory.GetDisplayDataCommandCreator(GetDisplayDataType(product));
            if (commandCreator != null)
            {
                displayData.DisplayDataTappedCommand = commandCreator.CreateViewDetailsCommand(product);
            }

            return displayData;
        }

        /// <summary>
        /// The card type of a product, which picks the commands of its card.
        /// </summary>
        public static DisplayDataType GetDisplayDataType(Product product)
        {
            switch (product)
            {
                case BellalinOnlineMotorProduct _:
                    return DisplayDataType.AMPBellalinOnlineMotor;
                case MotorProduct _:
                    return DisplayDataType.AMPMotor;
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
                default:
                    return DisplayDataType.AMPMinimumDataDisplay;
            }
        }

        private static DisplayDataType GetProtectionDisplayDataType(ProtectionProduct protection)
        {
            var criticalIllness = protection.ProtectionType == ProtectionType.CriticalIllness;
            if (protection.IsAlpsProtectionProduct())
            {
                return criticalIllness ? DisplayDataType.RProtectionAlpsCriticalIllness : DisplayDataType.RProtectionAlpsLife;
            }

            // Other life cover opens the shared protection detail screen (the AMP life card).
            return criticalIllness ? DisplayDataType.RProtectionCriticalIllness : DisplayDataType.AMPLife;
        }
    }
}
