/*
 * Holds a pension's paid-in figures from the components route, together with the response status.
 */
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.ViewModels.Operations.Pension;

namespace Bellalin.Mobile.Services.Pension.Model
{
    public class PensionComponentsResult
    {
        public PensionResponseStatus Status { get; set; }

        public PensionComponent PensionComponent { get; set; }
    }
}
