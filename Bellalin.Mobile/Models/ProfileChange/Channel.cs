namespace Bellalin.Mobile.Models.ProfileChange
{
    /// <summary>
    /// Where a change to the customer's details can be made.
    /// </summary>
    public enum Channel
    {
        App,
        Web,
        Phone
    }
}
