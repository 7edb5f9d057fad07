namespace Bellalin.Mobile.Behaviors.Authentication.Verification
{
    /// <summary>
    /// A one-time code was (or was not) sent: where to, and how long before another can be asked
    /// for.
    /// </summary>
    public class GenerateFactorResult
    {
        public MfaFactorGenerationStatus Status { get; set; }

        /// <summary>
        /// The masked phone number the code went to.
        /// </summary>
        public string FactorContactDetail { get; set; }

        /// <summary>
        /// Seconds before a new code can be requested.
        /// </summary>
        public int GenerateOtpQuietWindowRemaining { get; set; }
    }
}
