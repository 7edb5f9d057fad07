using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.Help
{
    /// <summary>
    /// The platform part of a policy help screen: loads the policy's support details (falling back
    /// on the provider's) and reports the taps.
    /// </summary>
    public interface IHelpPolicyChildViewModel
    {
        event EventHandler<HelpPolicyEventArgs> UserEvent;

        Task SetUp(string policyNumber, string securePolicyNumber, IHelpPolicyDetailsProvider detailsProvider);
    }
}
