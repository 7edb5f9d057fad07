/*
 * Kinds of display data; GroupAccountDisplayDataFactory, for example, passes AMPGroupAccount to
 * get its cards' command creator. Members form two prefix groups, each in alphabetical order.
 * Their values are implicit and start at zero, so inserting or reordering members changes the
 * numbers of all later members.
 */
using System;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public enum DisplayDataType
    {
        AMPAnnuity,
        AMPBellalinOnlineMotor,
        AMPBellalinPlusHome,
        AMPBellalinPlusMotor,
        AMPBulkPurchaseAnnuity,
        AMPCanaryHome,
        AMPGroupAccount,
        AMPGroupProduct,
        AMPHeatingBoiler,
        AMPHome,
        AMPIncomeDrawdown,
        AMPInvestmentBond,
        AMPLife,
        AMPMinimumDataDisplay,
        AMPMotor,
        AMPMyMoney,
        AMPMyMoneyPlatformAccount,
        AMPNorravoGroupAccount,
        AMPPension,
        AMPPrivateHealth,
        AMPTravel,
        RProtectionAlpsCriticalIllness,
        RProtectionAlpsLife,
        RProtectionAlpsSimpleLife,
        RProtectionCriticalIllness,
        RProtectionLife,
    }
}
