/*
 * Gives the funds operation the action tags its fund elements use, the tag for tapping a fund
 * name's accordion, and an action that opens a link.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.ViewModels.Navigation.Data;

namespace Bellalin.Mobile.ViewModels.Operations.Elements
{
    public class HowFundsAreInvestedOperationModel
    {
        public FundAllocationElementActionTags FundActionTags { get; set; }

        public string FundNameAccordionTappedActionTag { get; set; }

        public Func<Task> OpenUrlAction { get; set; }
    }
}
