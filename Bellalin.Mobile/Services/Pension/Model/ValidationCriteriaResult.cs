/*
 * Wraps the payment limits the validation-criteria route returns for a pension.
 */
using Bellalin.Mobile.Models.Pension;

namespace Bellalin.Mobile.Services.Pension.Model
{
    public class ValidationCriteriaResult
    {
        public ValidationCriteria ValidationCriteria { get; set; }
    }
}
