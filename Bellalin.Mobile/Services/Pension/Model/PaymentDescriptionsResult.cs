namespace Bellalin.Mobile.Services.Pension.Model
{
    /// <summary>
    /// The insurer's descriptions of the single payment options; only its success is checked
    /// before the single payment journey starts.
    /// </summary>
    public class PaymentDescriptionsResult
    {
    }
}
