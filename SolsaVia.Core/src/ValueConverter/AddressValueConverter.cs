using System;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models;

namespace SolsaVia.Core.ValueConverter
{
    /// <summary>
    /// Formats an address for display. City is preferred over Town, and at most one of the two is
    /// shown.
    /// </summary>
    public static class AddressValueConverter
    {
        /// <summary>
        /// Creates the address in three lines.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>The address formatted in three lines.</returns>
        public static string ThreeLineAddress(Address address)
        {
            var returnString = address.AddressLine1;

            if (address.City.IsNotNullOrWhitespace())
            {
                returnString = returnString + System.Environment.NewLine + address.City;
            }
            else if (address.Town.IsNotNullOrWhitespace())
            {
                returnString = returnString + System.Environment.NewLine + address.Town;
            }

            returnString = returnString + System.Environment.NewLine + address.Postcode;

            return returnString;
        }

        /// <summary>
        /// Creates the address in two line.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>The address formatted in two lines.</returns>
        public static string TwoLineAddress(Address address)
        {
            var returnString = address.AddressLine1;

            if (address.City.IsNotNullOrWhitespace())
            {
                returnString += System.Environment.NewLine + address.City + " ";
            }
            else if (address.Town.IsNotNullOrWhitespace())
            {
                returnString += System.Environment.NewLine + address.Town + " ";
            }
            else
            {
                returnString += System.Environment.NewLine;
            }

            returnString += address.Postcode;

            return returnString;
        }

        /// <summary>
        /// Creates the address in one line.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>The address formatted in one line.</returns>
        public static string OneLineAddress(Address address)
        {
            var returnString = string.Empty;
            if (address.City.IsNotNullOrWhitespace())
            {
                returnString += address.City + " ";
            }
            else if (address.Town.IsNotNullOrWhitespace())
            {
                returnString += address.Town + " ";
            }

            returnString += address.Postcode;

            return returnString;
        }
    }
}
