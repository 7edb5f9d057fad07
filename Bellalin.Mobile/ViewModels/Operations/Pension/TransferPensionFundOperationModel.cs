using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public class TransferPensionFundOperationModel
    {
        public string PolicyNumber { get; set; }

        // Takes the secure policy number and whether the policy may use the online transfer-in journey.
        public Func<string, bool, Task> TransferPensionInAction { get; set; }

        // Takes the secure policy number.
        public Func<string, Task> EducationalContentAction { get; set; }
    }
}
