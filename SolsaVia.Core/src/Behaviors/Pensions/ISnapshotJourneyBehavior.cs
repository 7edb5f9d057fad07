/*
 * Declares snapshot journey steps: a synchronous initial step and an asynchronous step list for a
 * given secure policy number.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SolsaVia.Core.Behaviors.Pensions
{
    public interface ISnapshotJourneyBehavior
    {
        SnapshotStep GetInitialStep();

        Task<IList<SnapshotStep>> GetJourneyForPolicy(string securePolicyNumber);
    }
}
