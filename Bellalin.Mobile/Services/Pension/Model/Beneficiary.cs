namespace Bellalin.Mobile.Services.Pension.Model
{
    /// <summary>
    /// A person named in a pension's expression of wish; its details are read by the beneficiaries
    /// journey (job 71).
    /// </summary>
    public class Beneficiary
    {
    }
}
