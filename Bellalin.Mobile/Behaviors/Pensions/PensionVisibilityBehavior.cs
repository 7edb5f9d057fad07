namespace Bellalin.Mobile.Behaviors.Pensions
{
    /// <summary>
    /// The parts of the pension screens this app shows: all of them (the app has no switch that
    /// hides the manage tab or a kind of payment).
    /// </summary>
    public class PensionVisibilityBehavior : IPensionVisibilityBehavior
    {
        public bool ManageTabVisible => true;

        public bool SinglePaymentVisible => true;

        public bool RegularPaymentsVisible => true;
    }
}
