// The backend stand-in (the insurer's servers are not here): a plain OAuth-like token issuer and one-time codes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace SolsaVia.Server
{
    public sealed class Session
    {
        public string Username;
        public string AccessToken;
        public string RefreshToken;
        public string DeviceId;
        public DateTime AccessExpires;
        public DateTime RefreshExpires;
        // A session for one purpose only ("password-reset": the link of a reset e-mail), which
        // ordinary requests refuse; FactorId is the code last sent in it, Verified once it was right.
        public string Scope;
        public string FactorId;
        public bool Verified;
    }

    /// <summary>A one-time code sent "by SMS" (printed to the log), for sign-in, MFA factors or password reset.</summary>
    public sealed class OneTimeCode
    {
        public string Id;
        public string Purpose;
        public string Username;
        public string PhoneNumber;
        public string Code;
        public DateTime Expires;
        public DateTime LastSent;
        public int FailedAttempts;
        public bool Verified;
        public string DeviceId;
        public string DeviceName;
    }

    public sealed class Sessions
    {
        public static readonly TimeSpan AccessLifetime = TimeSpan.FromMinutes(30);
        public static readonly TimeSpan RefreshLifetime = TimeSpan.FromDays(30);
        public static readonly TimeSpan CodeLifetime = TimeSpan.FromMinutes(5);
        public static readonly TimeSpan ResendQuietWindow = TimeSpan.FromSeconds(30);
        public const int MaxCodeAttempts = 3;

        readonly Store _store;
        readonly Dictionary<string, Session> _byAccess = new Dictionary<string, Session>(StringComparer.Ordinal);
        readonly Dictionary<string, Session> _byRefresh = new Dictionary<string, Session>(StringComparer.Ordinal);
        readonly Dictionary<string, OneTimeCode> _codes = new Dictionary<string, OneTimeCode>(StringComparer.Ordinal);

        public Sessions(Store store) => _store = store;

        public Session Issue(string username, string deviceId)
        {
            var s = new Session
            {
                Username = username,
                DeviceId = deviceId,
                AccessToken = Store.NewToken(),
                RefreshToken = Store.NewToken(),
                AccessExpires = DateTime.UtcNow + AccessLifetime,
                RefreshExpires = DateTime.UtcNow + RefreshLifetime,
            };
            _byAccess[s.AccessToken] = s;
            _byRefresh[s.RefreshToken] = s;
            return s;
        }

        /// <summary>A session for one purpose; its access token is a JWT whose payload holds the
        /// username, the expiry and the given claims (no refresh token).</summary>
        public Session IssueScoped(string username, string scope, TimeSpan lifetime, JsonObject claims)
        {
            var s = new Session { Username = username, Scope = scope, RefreshToken = Store.NewToken(), AccessExpires = DateTime.UtcNow + lifetime };
            claims["sub"] = username;
            claims["scope"] = scope;
            claims["exp"] = new DateTimeOffset(s.AccessExpires).ToUnixTimeSeconds();
            static string Part(string json) => Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            s.AccessToken = Part("{\"alg\":\"HS256\",\"typ\":\"JWT\"}") + "." + Part(claims.ToJsonString()) + "." + Store.NewToken();
            _byAccess[s.AccessToken] = s;
            return s;
        }

        public static JsonObject TokenAnswer(Session s, JsonObject user) => new JsonObject
        {
            ["Status"] = "Authenticated",
            ["AccessToken"] = s.AccessToken,
            ["RefreshToken"] = s.RefreshToken,
            ["TokenType"] = "Bearer",
            ["ExpiresIn"] = (int)AccessLifetime.TotalSeconds,
            ["Username"] = s.Username,
            ["PartyId"] = Json.Str(Store.Customer(user), "PartyId"),
        };

        /// <summary>Exchanges a refresh token for a new pair; the old pair stops working.</summary>
        public Session Refresh(string refreshToken)
        {
            if (refreshToken == null || !_byRefresh.TryGetValue(refreshToken, out var old) || old.RefreshExpires < DateTime.UtcNow)
                return null;
            Revoke(old);
            return Issue(old.Username, old.DeviceId);
        }

        public void Revoke(Session s)
        {
            _byAccess.Remove(s.AccessToken);
            _byRefresh.Remove(s.RefreshToken);
        }

        public void RevokeAll(string username, string deviceId = null)
        {
            foreach (var s in _byAccess.Values.Where(s => string.Equals(s.Username, username, StringComparison.OrdinalIgnoreCase)
                         && (deviceId == null || s.DeviceId == deviceId)).ToList())
                Revoke(s);
        }

        /// <summary>
        /// The session for the request's "Authorization: Bearer" token, or an error answer
        /// (401 MissingToken / InvalidToken / TokenExpired). A session for one purpose is taken only
        /// where that scope is allowed.
        /// </summary>
        public (Session session, JsonObject user, IResult error) Authenticate(HttpRequest request, string allowedScope = null)
        {
            var header = request.Headers.Authorization.ToString();
            if (string.IsNullOrWhiteSpace(header) || !header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                return (null, null, Json.Error(401, "MissingToken", "An Authorization: Bearer access token is required."));
            var token = header.Substring(7).Trim();
            if (!_byAccess.TryGetValue(token, out var s) || (s.Scope != null && s.Scope != allowedScope))
                return (null, null, Json.Error(401, "InvalidToken", "The access token is not known or was revoked."));
            if (s.AccessExpires < DateTime.UtcNow)
                return (null, null, Json.Error(401, "TokenExpired", "The access token has expired; refresh it."));
            var user = _store.FindUser(s.Username);
            if (user == null)
            {
                Revoke(s);
                return (null, null, Json.Error(401, "InvalidToken", "The account no longer exists."));
            }
            return (s, user, null);
        }

        /// <summary>Creates a code, prints it to the log and returns it.</summary>
        public OneTimeCode SendCode(string purpose, string username, string phone)
        {
            var c = new OneTimeCode
            {
                Id = Store.NewToken(18),
                Purpose = purpose,
                Username = username,
                PhoneNumber = phone,
                Code = Store.NewCode(),
                Expires = DateTime.UtcNow + CodeLifetime,
                LastSent = DateTime.UtcNow,
            };
            _codes[c.Id] = c;
            PrintCode(c);
            return c;
        }

        /// <summary>Sends a fresh code for an existing request; null while the quiet window lasts.</summary>
        public bool Resend(OneTimeCode c)
        {
            if (DateTime.UtcNow - c.LastSent < ResendQuietWindow)
                return false;
            c.Code = Store.NewCode();
            c.Expires = DateTime.UtcNow + CodeLifetime;
            c.LastSent = DateTime.UtcNow;
            c.FailedAttempts = 0;
            PrintCode(c);
            return true;
        }

        void PrintCode(OneTimeCode c) =>
            _store.Log($"one-time code {c.Code} for {c.Username} ({c.Purpose}), sent by SMS to {c.PhoneNumber}; id {c.Id}; valid {CodeLifetime.TotalMinutes:0} minutes");

        public OneTimeCode FindCode(string id, string purpose) =>
            id != null && _codes.TryGetValue(id, out var c) && c.Purpose == purpose ? c : null;

        public void DropCode(OneTimeCode c) => _codes.Remove(c.Id);

        /// <summary>
        /// Checks a typed code: null when right (the code is then marked verified), else the error
        /// answer (400 missing, 401 InvalidCode with RemainingAttempts, 401 CodeExpired, 401
        /// TooManyAttempts: the code is dropped and a new one must be requested).
        /// </summary>
        public IResult Check(OneTimeCode c, string typed)
        {
            if (string.IsNullOrWhiteSpace(typed))
                return Json.BadRequest("Code is required.");
            if (c.Expires < DateTime.UtcNow)
            {
                DropCode(c);
                return Json.Error(401, "CodeExpired", "The code has expired; request a new one.");
            }
            if (!string.Equals(typed.Trim(), c.Code, StringComparison.Ordinal))
            {
                c.FailedAttempts++;
                if (c.FailedAttempts >= MaxCodeAttempts)
                {
                    DropCode(c);
                    return Json.Error(401, "TooManyAttempts", "Too many wrong codes; request a new one.");
                }
                return Json.Error(401, "InvalidCode", "The code is not right.", new JsonObject { ["RemainingAttempts"] = MaxCodeAttempts - c.FailedAttempts });
            }
            c.Verified = true;
            return null;
        }
    }
}
