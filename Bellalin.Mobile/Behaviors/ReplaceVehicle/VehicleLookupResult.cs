/*
 * Wraps the vehicles found by a lookup in a list that starts empty.
 */
using System.Collections.Generic;

namespace Bellalin.Mobile.Behaviors.ReplaceVehicle
{
    public class VehicleLookupResult
    {
        public IList<Vehicle> Vehicles { get; set; } = new List<Vehicle>();
    }
}
