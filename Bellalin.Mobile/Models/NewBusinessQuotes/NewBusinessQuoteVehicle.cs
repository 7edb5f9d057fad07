namespace Bellalin.Mobile.Models.NewBusinessQuotes
{
    public class NewBusinessQuoteVehicle
    {
        public string Model { get; set; }

        public string RegistrationNumber { get; set; }

        // As the insurer words them, e.g. "Comprehensive" and "Social, domestic and pleasure".
        public string CoverTypeDescription { get; set; }

        public string VehicleUse { get; set; }
    }
}
