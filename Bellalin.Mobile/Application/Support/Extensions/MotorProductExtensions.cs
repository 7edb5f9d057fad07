using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.Application.Support.Extensions
{
    public static class MotorProductExtensions
    {
        private const Tier TopTier = Tier.Tier3;

        /// <summary>
        /// Finds a Bellalin Plus motor policy at the top tier (Tier3), the one whose benefits
        /// include driving other cars. A policy is at a tier when the policy itself or any of its
        /// vehicles is. False and null when there is none.
        /// </summary>
        public static bool TryGetTopTierBellalinPlusMotorPolicy(this IEnumerable<MotorProduct> motorProducts, out MotorProduct topTierPolicy)
        {
            topTierPolicy = motorProducts?
                .Where(product => product != null && product.IsBellalinPlusVariant())
                .FirstOrDefault(IsAtTopTier);
            return topTierPolicy != null;
        }

        private static bool IsAtTopTier(MotorProduct product)
            => product.Tier == TopTier
               || (product.InsuredVehicles?.Any(vehicle => vehicle != null && vehicle.Tier == TopTier) ?? false);
    }
}
