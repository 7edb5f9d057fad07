/*
 * Wraps a pension's month-by-month values from the values route.
 */
namespace Bellalin.Mobile.Services.Pension.Model
{
    public class PensionResult
    {
        public PensionValues Pension { get; set; }
    }
}
