/*
 * Contract for finding the start-up requirement and its context asynchronously.
 */
using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.StartUp
{
    public interface IStartUpBehavior
    {
        Task<StartUpRequirementResult> GetStartUpRequirement();
    }
}
