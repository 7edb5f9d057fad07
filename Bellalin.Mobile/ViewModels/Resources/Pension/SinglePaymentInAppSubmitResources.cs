/*
 * Passes the in-app single payment submit texts from the static string table through the
 * interface: a text shown while the payment form is sent, an API failure title and message, and
 * the Net tooltip's title and description.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    /// <summary>
    /// The framework's texts for ISinglePaymentInAppSubmitResources, from the SinglePaymentInAppSubmitResourcesStrings string table.
    /// </summary>
    public class SinglePaymentInAppSubmitResources : ISinglePaymentInAppSubmitResources
    {
        public string SubmittingPaymentFormText => SinglePaymentInAppSubmitResourcesStrings.SubmittingPaymentFormText;

        public string ApiFailureTitle => SinglePaymentInAppSubmitResourcesStrings.ApiFailureTitle;

        public string ApiFailureMessage => SinglePaymentInAppSubmitResourcesStrings.ApiFailureMessage;

        public string NetToolTipTitle => SinglePaymentInAppSubmitResourcesStrings.NetToolTipTitle;

        public string NetToolTipDescription => SinglePaymentInAppSubmitResourcesStrings.NetToolTipDescription;
    }
}
