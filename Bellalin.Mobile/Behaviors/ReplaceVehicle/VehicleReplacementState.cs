/*
 * The states of a pending replacement: none, upcoming, or awaiting the change transaction on the
 * day.
 */
namespace Bellalin.Mobile.Behaviors.ReplaceVehicle
{
    public enum VehicleReplacementState
    {
        None,
        Upcoming,
        AwaitingChangeTransaction
    }
}
