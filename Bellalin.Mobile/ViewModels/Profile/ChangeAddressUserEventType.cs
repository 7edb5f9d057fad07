namespace Bellalin.Mobile.ViewModels.Profile
{
    /// <summary>
    /// What the user did on the change address screen.
    /// </summary>
    public enum ChangeAddressUserEventType
    {
        FindAddress,
        AddressSelected
    }
}
