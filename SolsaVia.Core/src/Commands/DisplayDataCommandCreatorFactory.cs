/*
 * Looks up the command creator for a product's display data type. A fixed table maps each
 * supported DisplayDataType to the class name of a creator. GetDisplayDataCommandCreator asks the
 * global container for an IDisplayDataCommandCreator registered under that name, so every entry
 * depends on a matching named registration in the container. Types outside the table give null
 * rather than an error.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.Commands.Products;
using SolsaVia.Core.Commands.Products.Insurance;
using SolsaVia.Core.Commands.Products.Investment;
using SolsaVia.Core.Commands.Products.Retirement;

namespace SolsaVia.Core.Commands
{
    public class DisplayDataCommandCreatorFactory : IDisplayDataCommandCreatorFactory
    {
        /// <summary>
        /// Names come from nameof, so renaming a creator class changes the key it is resolved by,
        /// and the container registration has to use the same name. Two pairs of types share a
        /// creator: RProtectionCriticalIllness and RProtectionAlpsCriticalIllness both resolve
        /// AlpsCriticalIllnessDisplayDataCommandCreator, and RProtectionLife and
        /// RProtectionAlpsLife both resolve AlpsLifeDisplayDataCommandCreator.
        /// </summary>
        private readonly IDictionary<DisplayDataType, string> _displayDataTypeToCommandCreatorName =
            new Dictionary<DisplayDataType, string>
            {
                [DisplayDataType.AMPBellalinPlusMotor] = nameof(BellalinPlusMotorDisplayDataCommandCreator),
                [DisplayDataType.AMPBellalinPlusHome] = nameof(BellalinPlusHomeDisplayDataCommandCreator),
                [DisplayDataType.AMPAnnuity] = nameof(AnnuityDisplayDataCommandCreator),
                [DisplayDataType.AMPMotor] = nameof(MotorDisplayDataCommandCreator),
                [DisplayDataType.AMPHome] = nameof(HomeDisplayDataCommandCreator),
                [DisplayDataType.AMPPension] = nameof(PensionDisplayDataCommandCreator),
                [DisplayDataType.AMPMyMoney] = nameof(MyMoneyLegacyDisplayDataCommandCreator),
                [DisplayDataType.AMPIncomeDrawdown] = nameof(IncomeDrawdownDisplayDataCommandCreator),
                [DisplayDataType.AMPInvestmentBond] = nameof(InvestmentBondDisplayDataCommandCreator),
                [DisplayDataType.AMPGroupAccount] = nameof(GroupAccountDisplayDataCommandCreator),
                [DisplayDataType.AMPNorravoGroupAccount] = nameof(NorravoGroupAccountDisplayDataCommandCreator),
                [DisplayDataType.AMPTravel] = nameof(TravelDisplayDataCommandCreator),
                [DisplayDataType.AMPPrivateHealth] = nameof(PrivateHealthDisplayDataCommandCreator),
                [DisplayDataType.AMPHeatingBoiler] = nameof(HeatingAndBoilerDisplayDataCommandCreator),
                [DisplayDataType.AMPMinimumDataDisplay] = nameof(MinimumDataDisplayCommandCreator),
                [DisplayDataType.AMPLife] = nameof(LifeDisplayDataCommandCreator),
                [DisplayDataType.RProtectionAlpsLife] = nameof(AlpsLifeDisplayDataCommandCreator),
                [DisplayDataType.RProtectionAlpsSimpleLife] = nameof(AlpsSimpleLifeDisplayDataCommandCreator),
                [DisplayDataType.RProtectionAlpsCriticalIllness] = nameof(AlpsCriticalIllnessDisplayDataCommandCreator),
                [DisplayDataType.AMPGroupProduct] = nameof(GroupProductDisplayDataCommandCreator),
                [DisplayDataType.AMPMyMoneyPlatformAccount] = nameof(MyMoneyPlatformAccountDisplayDataCommandCreator),
                [DisplayDataType.AMPBulkPurchaseAnnuity] = nameof(BulkPurchaseAnnuityDisplayDataCommandCreator),
                [DisplayDataType.AMPCanaryHome] = nameof(CanaryHomeDisplayDataCommandCreator),
                [DisplayDataType.AMPBellalinOnlineMotor] = nameof(BellalinOnlineMotorDataCommandCreator),
                [DisplayDataType.RProtectionCriticalIllness] = nameof(AlpsCriticalIllnessDisplayDataCommandCreator),
                [DisplayDataType.RProtectionLife] = nameof(AlpsLifeDisplayDataCommandCreator)
            };

        /// <summary>
        /// Resolves through AppContainerProxy.Instance on every call without caching, so the result
        /// follows the container's registration for that name. For example, AMPTravel resolves the
        /// name "TravelDisplayDataCommandCreator", while a type missing from the table returns null
        /// without touching the container.
        /// </summary>
        public IDisplayDataCommandCreator GetDisplayDataCommandCreator(DisplayDataType displayDataType)
        {
            IDisplayDataCommandCreator displayDataCommandCreator = null;
            if (_displayDataTypeToCommandCreatorName.TryGetValue(displayDataType, out var name))
            {
                displayDataCommandCreator = AppContainerProxy.Instance.GetInstance<IDisplayDataCommandCreator>(name);
            }

            return displayDataCommandCreator;
        }
    }
}
