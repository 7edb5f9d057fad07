namespace Bellalin.Mobile.ViewModels.Operations.Recovery
{
    // The details a user gave to look up a forgotten username (the date of birth as yyyy-MM-dd).
    public class UsernameRecoveryData
    {
        public string Email { get; set; }

        public string DateOfBirth { get; set; }
    }
}
