/*
 * Carries a product type and a policy number as settable strings for navigation.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.ViewModels.NavigationData
{
    [ExcludeFromCodeCoverage]
    public sealed class DpaUnlockNavigationData
    {
        public string ProductType { get; set; }
		public string PolicyNumber { get; set; }
    }
}
