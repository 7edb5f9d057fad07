/*
 * Declares asynchronous reading and completion of the security feature onboarding state.
 */
using System.Threading.Tasks;

namespace SolsaVia.Core.Behaviors.SecurityFeature
{
    public interface ISecurityFeatureOnboardingBehavior
    {
        Task<bool> HasCompletedSecurityFeatureOnboarding();

        Task CompleteSecurityFeatureOnboarding();
    }
}
