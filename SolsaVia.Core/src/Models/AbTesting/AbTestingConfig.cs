/*
 * Holds a string value for each A/B testing group type; the dictionary starts out empty rather
 * than null.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SolsaVia.Core.Enumerations;

namespace SolsaVia.Core.Models.AbTesting
{
    [ExcludeFromCodeCoverage]
    public class AbTestingConfig
    {
        public IDictionary<AbTestingGroupType, string> AbTestingGroups { get; set; } = new Dictionary<AbTestingGroupType, string>();
    }
}
