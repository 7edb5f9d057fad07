/*
 * Declares building the A/B testing request for a group type.
 */
using SolsaVia.Core.Enumerations;

namespace SolsaVia.Core.Behaviors.AbTesting
{
    public interface IAbTestingRequestDataFactory
    {
        AbTestingRequestData GetRequestData(AbTestingGroupType groupType);
    }
}
