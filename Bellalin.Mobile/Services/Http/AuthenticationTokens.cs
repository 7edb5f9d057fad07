using System;
using Newtonsoft.Json;

namespace Bellalin.Mobile.Services.Http
{
    /// <summary>
    /// The server's answer to a sign-in, a verified code or a refresh: the token pair and whose it is.
    /// </summary>
    public class AuthenticationTokens
    {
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

        [JsonIgnore]
        public DateTime? AccessTokenExpiresAt { get; set; }
    }
}
