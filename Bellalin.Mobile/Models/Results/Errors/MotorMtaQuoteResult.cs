namespace Bellalin.Mobile.Models.Results.Errors
{
    /// <summary>
    /// The insurer's answer to a mid-term change quote request.
    /// </summary>
    public class MotorMtaQuoteResult
    {
        public MotorMtaQuote Quote { get; set; }
    }
}
