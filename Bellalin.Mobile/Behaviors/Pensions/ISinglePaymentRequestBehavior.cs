namespace Bellalin.Mobile.Behaviors.Pensions
{
    public interface ISinglePaymentRequestBehavior
    {
        /// <summary>
        /// Sends the one-off payment request held in the payment session for the policy; the
        /// outcome is published as SinglePaymentRequestSuccessEvent or SinglePaymentRequestFailureEvent.
        /// </summary>
        void MakeSinglePaymentRequest(string policyNumber);
    }
}
