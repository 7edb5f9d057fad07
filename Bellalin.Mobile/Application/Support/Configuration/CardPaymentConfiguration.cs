namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// Card payments: the live or test payment environment, and the app link the payment
    /// page returns to.
    /// </summary>
    public class CardPaymentConfiguration
    {
        public bool IsLiveEnvironment { get; set; }

        public string RedirectUrl { get; set; }
    }
}
