/*
 * Carries two strings between screens: a policy number and a secure policy number.
 */
namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    public class PolicyNumberNavigationData
    {
        public string PolicyNumber { get; set; }

        public string SecurePolicyNumber { get; set; }
    }
}
