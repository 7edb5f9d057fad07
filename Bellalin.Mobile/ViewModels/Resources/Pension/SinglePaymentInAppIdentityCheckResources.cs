/*
 * Passes four texts of the in-app single payment identity check from the static string table
 * through the interface: its title and information, plus a quit prompt title and body. Each text
 * is read from the table on every get.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    /// <summary>
    /// The framework's texts for ISinglePaymentInAppIdentityCheckResources, from the SinglePaymentInAppIdentityCheckResourcesStrings string table.
    /// </summary>
    public class SinglePaymentInAppIdentityCheckResources : ISinglePaymentInAppIdentityCheckResources
    {
        public string ShowIdentityCheckTitle => SinglePaymentInAppIdentityCheckResourcesStrings.ShowIdentityCheckTitle;

        public string IdentityCheckInformation => SinglePaymentInAppIdentityCheckResourcesStrings.IdentityCheckInformation;

        public string WantToQuitTitle => SinglePaymentInAppIdentityCheckResourcesStrings.WantToQuitTitle;

        public string WantToQuitBody => SinglePaymentInAppIdentityCheckResourcesStrings.WantToQuitBody;
    }
}
