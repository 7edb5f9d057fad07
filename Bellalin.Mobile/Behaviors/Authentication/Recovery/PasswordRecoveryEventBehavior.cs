/*
 * Reads a reset link's query string for the activation code and token, then decodes the token's
 * middle segment as JSON to set the expiry and two-step flags.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Behaviors.Authentication.Recovery
{
    /// <summary>
    /// A reset e-mail's link carries the activation code ("activationCode") and the reset's token
    /// ("token"), a JWT whose payload gives its expiry ("exp", Unix seconds) and whether a two-step
    /// code is needed ("mfa_required").
    /// </summary>
    public class PasswordRecoveryEventBehavior : IPasswordRecoveryEventBehavior
    {
        public PasswordRecoveryUrlResult ProcessUrlEvent(string url)
        {
            var result = new PasswordRecoveryUrlResult();
            // A null or relative URL returns an empty result with both flags false.
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
                return result;
            // Each pair is split on its first '=' only, so values may contain '='. Pairs with no
            // '=' are dropped, and a repeated key keeps its last value.
            foreach (var pair in uri.Query.TrimStart('?').Split('&').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2))
            {
                var value = Uri.UnescapeDataString(pair[1]);
                if (pair[0] == "activationCode")
                    result.ActivationCode = value;
                else if (pair[0] == "token")
                    result.AuthenticationToken = value;
            }
            var claims = Payload(result.AuthenticationToken);
            var expires = claims?.Value<long?>("exp");
            // A token without "exp" is never marked expired, and an expiry equal to now counts as
            // expired.
            result.AccessTokenExpired = expires != null && DateTimeOffset.FromUnixTimeSeconds(expires.Value) <= DateTimeOffset.UtcNow;
            result.MfaRequired = claims?.Value<bool?>("mfa_required") == true;
            return result;
        }

        private static JObject Payload(string token)
        {
            var parts = token?.Split('.');
            // A missing token, or one without exactly three dot-separated parts, yields no claims,
            // so both flags stay false.
            if (parts == null || parts.Length != 3)
                return null;
            try
            {
                var payload = parts[1].Replace('-', '+').Replace('_', '/');
                // This turns base64url into padded base64. For example, a 10-character segment
                // gets (4 - 2) % 4 = 2 '=' signs, and a 12-character one gets none.
                payload += new string('=', (4 - payload.Length % 4) % 4);
                return JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)));
            }
            catch (Exception e) when (e is FormatException || e is Newtonsoft.Json.JsonException)
            {
                return null;
            }
        }
    }
}
