namespace Bellalin.Mobile.Services.Pension.Model
{
    /// <summary>
    /// The conditions that apply to changing a pension's retirement age; only its success is
    /// checked before the change screen opens.
    /// </summary>
    public class RetirementCaveatsResult
    {
    }
}
