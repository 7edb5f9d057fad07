/*
 * Holds a loading flag and seven parameterless async callbacks, one for each transfer-value item
 * from loyalty through to the transfer value itself. The class only stores them and runs none of
 * them.
 */
using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public class PensionTransferValueOperationModel
    {
        // True until the transfer values have been initialised.
        public bool LoadData { get; set; }

        public Func<Task> LoyaltyAction { get; set; }

        public Func<Task> FinalBonusAction { get; set; }

        public Func<Task> EarlyExitChargeAction { get; set; }

        public Func<Task> FundValueAction { get; set; }

        public Func<Task> MarketingDepreciationDiscountAction { get; set; }

        public Func<Task> MarketValueReductionAction { get; set; }

        public Func<Task> TransferValueAction { get; set; }
    }
}
