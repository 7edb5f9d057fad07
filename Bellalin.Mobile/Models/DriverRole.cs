namespace Bellalin.Mobile.Models
{
    /// <summary>
    /// A driver's role ("Main driver", "Additional driver") on one vehicle of a motor policy.
    /// </summary>
    public class DriverRole
    {
        public int DriverId { get; set; }

        public int VehicleId { get; set; }

        public string Role { get; set; }
    }
}
