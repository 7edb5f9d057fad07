namespace Bellalin.Mobile.Behaviors.Pensions
{
    /// <summary>
    /// Which parts of the pension screens are switched on.
    /// </summary>
    public interface IPensionVisibilityBehavior
    {
        bool ManageTabVisible { get; }

        bool SinglePaymentVisible { get; }

        bool RegularPaymentsVisible { get; }
    }
}
