/*
 * Texts shared by in-app single payment screens: quit alert title and message, and tax relief
 * tooltip texts.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    public interface ISinglePaymentInAppCommonResources
    {
        string QuitAlertTitle { get; }

        string QuitAlertMessage { get; }

        string TaxReliefToolTipTitle { get; }

        string TaxReliefToolTipDescription { get; }

        string TaxReliefToolTipDescriptionLinkText { get; }
    }
}
