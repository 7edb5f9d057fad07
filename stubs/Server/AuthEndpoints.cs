// The backend stand-in (the insurer's servers are not here): sign-in, two-step verification, refresh and sign-out.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolsaVia.Server
{
    /// <summary>
    /// Maps five POST endpoints (sign-in, verification-code check, code resend, token refresh and
    /// sign-out), and each one holds store.Gate while it reads or changes account data and
    /// sessions. A wrong password adds one to the account's FailedSignIns. Once that count reaches
    /// Store.MaxFailedSignIns, the account is locked and all its sessions are revoked; a right
    /// password resets the count to zero. An account whose MfaPreference is "Active" gets a sign-in
    /// code instead of tokens. The code's Id goes back as VerificationToken, and the code keeps the
    /// device details until /verify checks it and drops it. SignedIn then adds or updates the
    /// device entry, stamps LastSignIn and issues a session whose tokens form the answer.
    /// </summary>
    static class AuthEndpoints
    {
        public static void Map(WebApplication app, Store store, Sessions sessions)
        {
            // Sign-in: username + password -> tokens, or "verification required" for a 2SV account.
            app.MapPost("/api/auth/token", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                var username = Json.Str(body, "Username")?.Trim();
                var password = Json.Str(body, "Password");
                if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
                    return Json.BadRequest("Username and Password are required.");
                var deviceId = Json.Str(body, "DeviceId");
                var deviceName = Json.Str(body, "DeviceName");
                lock (store.Gate)
                {
                    var user = store.FindUser(username);
                    if (user == null)
                        return Json.Error(401, "InvalidCredentials", "The username or password is not right.");
                    var account = Store.Account(user);
                    if (Json.Bool(account, "Locked") == true)
                        return Json.Error(403, "AccountLocked", "The account is locked after too many wrong passwords; reset the password to unlock it.");
                    if (!string.Equals(Json.Str(account, "Password"), password, StringComparison.Ordinal))
                    {
                        var failed = (Json.Int(account, "FailedSignIns") ?? 0) + 1;
                        account["FailedSignIns"] = failed;
                        if (failed >= Store.MaxFailedSignIns)
                        {
                            account["Locked"] = true;
                            sessions.RevokeAll(Store.Username(user));
                            store.Log($"account {Store.Username(user)} locked after {failed} wrong passwords");
                            return Json.Error(403, "AccountLocked", "The account is locked after too many wrong passwords; reset the password to unlock it.");
                        }
                        return Json.Error(401, "InvalidCredentials", "The username or password is not right.",
                            new JsonObject { ["RemainingAttempts"] = Store.MaxFailedSignIns - failed });
                    }
                    account["FailedSignIns"] = 0;
                    if (Json.Str(account, "MfaPreference") == "Active")
                    {
                        var phone = Json.Str(account, "MfaPhoneNumber");
                        var code = sessions.SendCode("sign-in", Store.Username(user), phone);
                        code.DeviceId = deviceId;
                        code.DeviceName = deviceName;
                        return Json.Ok(new JsonObject
                        {
                            ["Status"] = "VerificationRequired",
                            ["VerificationToken"] = code.Id,
                            ["FactorContactDetail"] = Store.MaskPhone(phone),
                            ["ExpiresIn"] = (int)Sessions.CodeLifetime.TotalSeconds,
                        });
                    }
                    return SignedIn(store, sessions, user, deviceId, deviceName);
                }
            });

            // Second step: the code from the log -> tokens.
            app.MapPost("/api/auth/verify", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                var id = Json.Str(body, "VerificationToken");
                if (string.IsNullOrEmpty(id))
                    return Json.BadRequest("VerificationToken and Code are required.");
                lock (store.Gate)
                {
                    var code = sessions.FindCode(id, "sign-in");
                    if (code == null)
                        return Json.Error(401, "InvalidVerificationToken", "No sign-in is waiting for this verification token; sign in again.");
                    var error = sessions.Check(code, Json.Str(body, "Code"));
                    if (error != null)
                        return error;
                    sessions.DropCode(code);
                    var user = store.FindUser(code.Username);
                    if (user == null)
                        return Json.Error(401, "InvalidVerificationToken", "The account no longer exists.");
                    return SignedIn(store, sessions, user, code.DeviceId, code.DeviceName);
                }
            });

            app.MapPost("/api/auth/verify/resend", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                lock (store.Gate)
                {
                    var code = sessions.FindCode(Json.Str(body, "VerificationToken"), "sign-in");
                    if (code == null)
                        return Json.Error(401, "InvalidVerificationToken", "No sign-in is waiting for this verification token; sign in again.");
                    if (!sessions.Resend(code))
                        return Json.Error(429, "ResendTooSoon", "A code was sent moments ago; wait before asking again.",
                            new JsonObject { ["RetryAfterSeconds"] = (int)Math.Ceiling((Sessions.ResendQuietWindow - (DateTime.UtcNow - code.LastSent)).TotalSeconds) });
                    return Json.Ok(new JsonObject { ["Status"] = "CodeSent", ["FactorContactDetail"] = Store.MaskPhone(code.PhoneNumber), ["ExpiresIn"] = (int)Sessions.CodeLifetime.TotalSeconds });
                }
            });

            app.MapPost("/api/auth/refresh", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                var refresh = Json.Str(body, "RefreshToken");
                if (string.IsNullOrEmpty(refresh))
                    return Json.BadRequest("RefreshToken is required.");
                lock (store.Gate)
                {
                    var s = sessions.Refresh(refresh);
                    var user = s == null ? null : store.FindUser(s.Username);
                    if (user == null)
                        return Json.Error(401, "InvalidRefreshToken", "The refresh token is not known, was used already or has expired; sign in again.");
                    return Json.Ok(Sessions.TokenAnswer(s, user));
                }
            });

            app.MapPost("/api/auth/signout", (HttpRequest req) =>
            {
                lock (store.Gate)
                {
                    var (s, _, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    sessions.Revoke(s);
                    return Results.NoContent();
                }
            });
        }

        static IResult SignedIn(Store store, Sessions sessions, JsonObject user, string deviceId, string deviceName)
        {
            var account = Store.Account(user);
            var devices = (JsonArray)account["Devices"];
            var now = Json.Iso(DateTime.UtcNow);
            if (!string.IsNullOrWhiteSpace(deviceId))
            {
                var device = devices.OfType<JsonObject>().FirstOrDefault(d => Json.Str(d, "DeviceId") == deviceId);
                if (device == null)
                {
                    device = new JsonObject
                    {
                        ["DeviceId"] = deviceId,
                        ["DeviceName"] = string.IsNullOrWhiteSpace(deviceName) ? "Android device" : deviceName,
                        ["Platform"] = "Android",
                        ["RegisteredOn"] = now,
                    };
                    devices.Add(device);
                }
                device["LastUsed"] = now;
            }
            account["LastSignIn"] = now;
            var s = sessions.Issue(Store.Username(user), deviceId);
            store.Log($"signed in {s.Username}" + (deviceId != null ? " on device " + deviceId : ""));
            return Json.Ok(Sessions.TokenAnswer(s, user));
        }
    }
}
