/*
 * A quote reference with flags telling whether it was referred or declined.
 */
namespace Bellalin.Mobile.Models.Results.Errors
{
    public class MotorMtaQuote
    {
        public string QuoteReference { get; set; }

        public bool IsReferred { get; set; }

        public bool IsDeclined { get; set; }
    }
}
