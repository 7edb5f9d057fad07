/*
 * Texts for the in-app single payment detail page: page title, a call-us link, tooltip title and
 * description pairs for employment status, pre-payment and residential status, a residential
 * status alert, and source of funds information.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    public interface ISinglePaymentInAppDetailResources
    {
        string PageTitle { get; }

        string CallUsLinkText { get; }

        string EmploymentStatusToolTipTitle { get; }

        string EmploymentStatusToolTipDescriptions { get; }

        string PrePaymentDescriptionToolTipTitle { get; }

        string PrePaymentToolTipDescription { get; }

        string ResidentialStatusAlertTitle { get; }

        string ResidentialStatusAlertMessage { get; }

        string ResidentialStatusAlertMessageTablet { get; }

        string ResidentialStatusToolTipTitle { get; }

        string ResidentialStatusToolTipDescription { get; }

        string SourceOfFundsInformationTitle { get; }

        string SourceOfFundsInformation { get; }
    }
}
