/*
 * Holds one settable string, PrefixFormatTag, as a plain data carrier.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.ViewModels.Explore
{
    [ExcludeFromCodeCoverage]
    public class ExploreNavigationData
    {
        public string PrefixFormatTag { get; set; }
    }
}
