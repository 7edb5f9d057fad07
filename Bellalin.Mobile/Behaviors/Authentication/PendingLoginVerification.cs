using System;

namespace Bellalin.Mobile.Behaviors.Authentication
{
    /// <summary>
    /// A sign-in whose password was right and that waits for the one-time code sent by SMS.
    /// </summary>
    public class PendingLoginVerification
    {
        public string Username { get; set; }

        public string VerificationToken { get; set; }

        /// <summary>
        /// The masked phone number the code went to.
        /// </summary>
        public string FactorContactDetail { get; set; }

        public DateTime CodeSentAt { get; set; }
    }
}
