/*
 * Passes five texts of the in-app single payment flow, a quit alert and a tax relief tooltip, from
 * the static string table through the interface. Each property is an expression body, so it reads
 * the table again on every get and nothing is cached here.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    /// <summary>
    /// The framework's texts for ISinglePaymentInAppCommonResources, from the SinglePaymentInAppCommonResourcesStrings string table.
    /// </summary>
    public class SinglePaymentInAppCommonResources : ISinglePaymentInAppCommonResources
    {
        public string QuitAlertTitle => SinglePaymentInAppCommonResourcesStrings.QuitAlertTitle;

        public string QuitAlertMessage => SinglePaymentInAppCommonResourcesStrings.QuitAlertMessage;

        public string TaxReliefToolTipTitle => SinglePaymentInAppCommonResourcesStrings.TaxReliefToolTipTitle;

        public string TaxReliefToolTipDescription => SinglePaymentInAppCommonResourcesStrings.TaxReliefToolTipDescription;

        public string TaxReliefToolTipDescriptionLinkText => SinglePaymentInAppCommonResourcesStrings.TaxReliefToolTipDescriptionLinkText;
    }
}
