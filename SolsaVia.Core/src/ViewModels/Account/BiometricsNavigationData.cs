/*
 * Navigation payload that carries a single refresh token string.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.ViewModels.Account
{
    [ExcludeFromCodeCoverage]
    public sealed class BiometricsNavigationData
    {
        public string RefreshToken { get; set; }
    }
}
