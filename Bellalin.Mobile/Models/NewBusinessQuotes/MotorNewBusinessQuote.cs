/*
 * Adds the quoted vehicles to a saved quote; the list starts empty.
 */
using System.Collections.Generic;

namespace Bellalin.Mobile.Models.NewBusinessQuotes
{
    public class MotorNewBusinessQuote : NewBusinessQuote
    {
        public IList<NewBusinessQuoteVehicle> Vehicles { get; set; } = new List<NewBusinessQuoteVehicle>();
    }
}
