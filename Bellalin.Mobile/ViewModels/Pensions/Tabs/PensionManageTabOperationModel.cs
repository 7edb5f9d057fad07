/*
 * Holds the input of IPensionManageTabOperation: the pension product, an element updater, and
 * async callbacks for the manage tab's actions, from retirement age and payments to beneficiaries
 * and guidance booking. A callback left unset is null.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;

namespace Bellalin.Mobile.ViewModels.Pensions.Tabs
{
    public class PensionManageTabOperationModel
    {
        public IElementUpdater ElementUpdater { get; set; }

        public PensionProduct PensionProduct { get; set; }

        public Func<Task> RetirementAgeAction { get; set; }

        public Func<Task> MakePaymentsAction { get; set; }

        public Func<Task> TransferPensionFundAction { get; set; }

        public Func<Task> YourBeneficiariesAction { get; set; }

        public Func<Task> FutureOfYourPensionAction { get; set; }

        public Func<Task> MoreFromYourPensionAction { get; set; }

        public Func<Task> BookGuidanceAction { get; set; }
    }
}
