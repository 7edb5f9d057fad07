using Newtonsoft.Json;

namespace Bellalin.Mobile.Services.Authentication.Login.Models
{
    /// <summary>
    /// The server's answer to a sign-in step: "Authenticated" with the token pair,
    /// "VerificationRequired" with the verification token of the one-time code sent, or
    /// "CodeSent" after a new code was asked for.
    /// </summary>
    public class OAuthTokenResult
    {
        public const string AuthenticatedStatus = "Authenticated";
        public const string VerificationRequiredStatus = "VerificationRequired";
        public const string CodeSentStatus = "CodeSent";

        [JsonProperty("Status")]
        public string Status { get; set; }

        [JsonProperty("AccessToken")]
        public string AccessToken { get; set; }

        [JsonProperty("RefreshToken")]
        public string RefreshToken { get; set; }

        [JsonProperty("TokenType")]
        public string TokenType { get; set; }

        [JsonProperty("ExpiresIn")]
        public int ExpiresIn { get; set; }

        [JsonProperty("Username")]
        public string Username { get; set; }

        [JsonProperty("PartyId")]
        public string PartyId { get; set; }

        [JsonProperty("VerificationToken")]
        public string VerificationToken { get; set; }

        /// <summary>
        /// The masked phone number the code went to.
        /// </summary>
        [JsonProperty("FactorContactDetail")]
        public string FactorContactDetail { get; set; }

        [JsonIgnore]
        public bool IsAuthenticated => Status == AuthenticatedStatus && !string.IsNullOrEmpty(AccessToken);

        [JsonIgnore]
        public bool IsVerificationRequired => Status == VerificationRequiredStatus && !string.IsNullOrEmpty(VerificationToken);
    }
}
