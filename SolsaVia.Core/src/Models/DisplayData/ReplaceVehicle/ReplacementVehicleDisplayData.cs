/*
 * One candidate vehicle in the replace-vehicle screens, shown by make, model with year of
 * manufacture and registration, with a flag marking whether it is selected.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.Models.DisplayData.ReplaceVehicle
{
    [ExcludeFromCodeCoverage]
    public class ReplacementVehicleDisplayData
    {
        public ReplacementVehicleDisplayData()
        {
        }

        public string Make { get; set; }

        public string ModelAndYearOfManufacture { get; set; }

        public string RegistrationNumber { get; set; }

        public bool IsSelected { get; set; }
    }
}
