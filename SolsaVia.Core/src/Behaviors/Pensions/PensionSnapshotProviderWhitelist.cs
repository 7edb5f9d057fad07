/*
 * Supplies a fixed list of pension providers whose policies may show a snapshot.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Behaviors.Pensions;

namespace SolsaVia.Core.Behaviors.Pensions
{
    public class PensionSnapshotProviderWhitelist : IPensionSnapshotProviderWhitelist
    {
        /// <summary>
        /// The list is static, so every instance returns the same object.
        /// </summary>
        private static readonly IList<string> Whitelist = new List<string>
        {
            "Unisure"
        };

        public IList<string> Providers => Whitelist;
    }
}
