/*
 * Builds the step progress indicator shared by the single-payment screens, pairing four fixed step
 * titles with the step number the caller passes in.
 */
using Bellalin.Mobile.Presentation.Elements;
using SolsaVia.Core.StringResources;
using System.Collections.Generic;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentProgressElementCreator : ISinglePaymentProgressElementCreator
    {
        public ElementProgressIndicatorViewModel CreateProgressIndicatorViewModel(int currentStep)
        {
            // The list order defines the step order. The submit screen passes 3 and the pay screen
            // passes 4.
            var progressStepTitles = new List<string>
            {
                PensionStrings.SinglePaymentStepTitleDetails,
                PensionStrings.SinglePaymentStepTitleAllocate,
                PensionStrings.SinglePaymentStepTitleSubmit,
                PensionStrings.SinglePaymentStepTitlePay
            };
            return new ElementProgressIndicatorViewModel(progressStepTitles , currentStep);
        }
    }
}
