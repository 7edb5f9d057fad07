namespace Bellalin.Mobile.ViewModels.Support.ConfirmationDialer
{
    /// <summary>
    /// Asks the user to confirm a phone call, then starts it.
    /// </summary>
    public interface IConfirmationDialer
    {
        void Dial(ConfirmationDialerCallModel callModel);
    }
}
