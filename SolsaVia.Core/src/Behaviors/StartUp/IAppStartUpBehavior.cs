/*
 * Extends the start-up behaviour contract with an asynchronous call that reports a start-up
 * requirement as completed.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.StartUp;

namespace SolsaVia.Core.Behaviors.StartUp
{
    public interface IAppStartUpBehavior : IStartUpBehavior
    {
        Task CompletedStartUpRequirement(StartUpRequirement requirement);
    }
}
