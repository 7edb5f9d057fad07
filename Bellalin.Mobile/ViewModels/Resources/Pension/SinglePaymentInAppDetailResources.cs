/*
 * Passes the texts of the in-app single payment detail screen from its static string table through
 * the interface: the page title, a call-us link, tooltips for employment status, prepayment and
 * residential status, a residential status alert and the source-of-funds information. Each getter
 * reads the table again on every access, so nothing is held in this class.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    /// <summary>
    /// The framework's texts for ISinglePaymentInAppDetailResources, from the SinglePaymentInAppDetailResourcesStrings string table.
    /// </summary>
    public class SinglePaymentInAppDetailResources : ISinglePaymentInAppDetailResources
    {
        public string PageTitle => SinglePaymentInAppDetailResourcesStrings.PageTitle;

        public string CallUsLinkText => SinglePaymentInAppDetailResourcesStrings.CallUsLinkText;

        public string EmploymentStatusToolTipTitle => SinglePaymentInAppDetailResourcesStrings.EmploymentStatusToolTipTitle;

        /// <summary>
        /// The name is plural but the value is one string, like every other property here.
        /// </summary>
        public string EmploymentStatusToolTipDescriptions => SinglePaymentInAppDetailResourcesStrings.EmploymentStatusToolTipDescriptions;

        public string PrePaymentDescriptionToolTipTitle => SinglePaymentInAppDetailResourcesStrings.PrePaymentDescriptionToolTipTitle;

        public string PrePaymentToolTipDescription => SinglePaymentInAppDetailResourcesStrings.PrePaymentToolTipDescription;

        public string ResidentialStatusAlertTitle => SinglePaymentInAppDetailResourcesStrings.ResidentialStatusAlertTitle;

        public string ResidentialStatusAlertMessage => SinglePaymentInAppDetailResourcesStrings.ResidentialStatusAlertMessage;

        /// <summary>
        /// A separate message for tablets; which of the two alert messages is shown is up to the
        /// caller, not this class.
        /// </summary>
        public string ResidentialStatusAlertMessageTablet => SinglePaymentInAppDetailResourcesStrings.ResidentialStatusAlertMessageTablet;

        public string ResidentialStatusToolTipTitle => SinglePaymentInAppDetailResourcesStrings.ResidentialStatusToolTipTitle;

        public string ResidentialStatusToolTipDescription => SinglePaymentInAppDetailResourcesStrings.ResidentialStatusToolTipDescription;

        public string SourceOfFundsInformationTitle => SinglePaymentInAppDetailResourcesStrings.SourceOfFundsInformationTitle;

        public string SourceOfFundsInformation => SinglePaymentInAppDetailResourcesStrings.SourceOfFundsInformation;
    }
}
