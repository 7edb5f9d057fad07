namespace Bellalin.Mobile.Components.Email
{
    /// <summary>
    /// Opens the device's e-mail app with a new message.
    /// </summary>
    public interface IEmailComposer
    {
        bool CanSendEmail { get; }

        void ComposeEmail(Email email);
    }
}
