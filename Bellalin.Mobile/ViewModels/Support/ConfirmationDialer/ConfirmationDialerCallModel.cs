namespace Bellalin.Mobile.ViewModels.Support.ConfirmationDialer
{
    /// <summary>
    /// A call the user is asked to confirm: the number as shown to them.
    /// </summary>
    public class ConfirmationDialerCallModel
    {
        public string PhoneNumber { get; set; }
    }
}
