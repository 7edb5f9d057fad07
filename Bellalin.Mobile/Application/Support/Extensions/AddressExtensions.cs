using System;
using System.Collections.Generic;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.Application.Support.Extensions
{
    public static class AddressExtensions
    {
        /// <summary>
        /// The address as text for display. MultiLine: each filled part on its own line, in postal
        /// order (address lines, town, city, county, postcode); a town equal to the city is shown
        /// once. A null address gives an empty string.
        /// </summary>
        public static string ValueConverter(this Address address, AddressDisplayType displayType)
        {
            if (address == null)
            {
                return string.Empty;
            }

            switch (displayType)
            {
                case AddressDisplayType.MultiLine:
                    return string.Join(Environment.NewLine, GetFilledParts(address));
                default:
                    throw new ArgumentOutOfRangeException(nameof(displayType), displayType, null);
            }
        }

        private static IEnumerable<string> GetFilledParts(Address address)
        {
            var town = address.Town?.Trim();
            var city = address.City?.Trim();
            var parts = new[]
            {
                address.AddressLine1,
                address.AddressLine2,
                address.AddressLine3,
                string.Equals(town, city, StringComparison.OrdinalIgnoreCase) ? null : town,
                city,
                address.County,
                address.Postcode
            };

            foreach (var part in parts)
            {
                if (!string.IsNullOrWhiteSpace(part))
                {
                    yield return part.Trim();
                }
            }
        }
    }
}
