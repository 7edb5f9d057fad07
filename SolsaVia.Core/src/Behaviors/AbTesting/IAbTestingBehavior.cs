/*
 * Declares an asynchronous lookup of the A/B testing group for a group type.
 */
using System.Threading.Tasks;
using SolsaVia.Core.Enumerations;

namespace SolsaVia.Core.Behaviors.AbTesting
{
    public interface IAbTestingBehavior
    {
        Task<string> GetTestingGroup(AbTestingGroupType groupType);
    }
}
