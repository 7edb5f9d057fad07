/*
 * Immutable bundle of the group type, service location and extra data for one A/B testing request.
 * All three are set once in the constructor.
 */
using System.Collections.Generic;
using SolsaVia.Core.Enumerations;

namespace SolsaVia.Core.Behaviors.AbTesting
{
    public class AbTestingRequestData
    {
        public AbTestingGroupType GroupType { get; }

        public string Location { get; }

        public IDictionary<string, object> AdditionalData { get; }

        public AbTestingRequestData(AbTestingGroupType group,
            string location,
            IDictionary<string, object> additionalData)
        {
            GroupType = group;
            Location = location;
            AdditionalData = additionalData;
        }
    }
}
