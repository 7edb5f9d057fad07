namespace Bellalin.Mobile.ViewModels.Operations.Recovery
{
    // The details a user gave to look up a forgotten username; its fields come with the username
    // recovery operation (job 15).
    public class UsernameRecoveryData
    {
    }
}
