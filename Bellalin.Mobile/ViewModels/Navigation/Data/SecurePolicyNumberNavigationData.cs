/*
 * Carries a single secure policy number string as navigation data.
 */
namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    public class SecurePolicyNumberNavigationData
    {
        public string SecurePolicyNumber { get; set; }
    }
}
