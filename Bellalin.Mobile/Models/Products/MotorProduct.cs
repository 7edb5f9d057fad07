/*
 * A renewable motor policy with its vehicles, drivers and driver roles, each list starting empty
 * rather than null.
 */
using System.Collections.Generic;

namespace Bellalin.Mobile.Models.Products
{
    public class MotorProduct : RenewableInsuranceProduct
    {
        public IList<InsuredVehicle> InsuredVehicles { get; set; } = new List<InsuredVehicle>();

        public IList<Driver> Drivers { get; set; } = new List<Driver>();

        public IList<DriverRole> DriverRoles { get; set; } = new List<DriverRole>();
    }
}
