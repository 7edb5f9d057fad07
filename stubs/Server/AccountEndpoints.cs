// The backend stand-in (the insurer's servers are not here): two-step settings, recovery, registration, devices and account deletion.
using System;
using System.Linq;
using System.Net.Mail;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolsaVia.Server
{
    static class AccountEndpoints
    {
        public const int MaxResetRequests = 3;
        public const int MaxRecoveryFailures = 3;
        const string ResetScope = "password-reset";
        // The insurer's site, whose reset links the app opens (its UriHandlerActivity).
        const string SiteUrl = "https://www.insurer.example";
        static readonly TimeSpan ActivationLifetime = TimeSpan.FromHours(24);
        static readonly Regex MobilePattern = new Regex(@"^(?:\+44|0)7\d{9}$");
        static readonly Regex UsernamePattern = new Regex(@"^[A-Za-z0-9._@-]{6,50}$");

        public static void Map(WebApplication app, Store store, Sessions sessions)
        {
            IResult Authed(HttpRequest req, Func<Session, JsonObject, IResult> handler, string allowedScope = null)
            {
                lock (store.Gate)
                {
                    var (s, user, error) = sessions.Authenticate(req, allowedScope);
                    return error ?? handler(s, user);
                }
            }

            // ---- two-step verification settings
            app.MapGet("/api/mfa/preference", (HttpRequest req) => Authed(req, (s, user) => Json.Ok(MfaAnswer(user))));

            app.MapPost("/api/mfa/factor", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req) ?? new JsonObject();
                return Authed(req, (s, user) =>
                {
                    var account = Store.Account(user);
                    // A reset link's session may only ask for a code to the registered number.
                    var phone = s.Scope == null ? NormalisePhone(Json.Str(body, "PhoneNumber")) : null;
                    if (phone == null)
                    {
                        if (Json.Str(body, "PhoneNumber") != null)
                            return Json.Error(400, "InvalidPhoneNumber", "The phone number is not a UK mobile number.");
                        phone = Json.Str(account, "MfaPhoneNumber");
                        if (phone == null)
                            return Json.BadRequest("PhoneNumber is required: no number is registered yet.");
                    }
                    var code = sessions.SendCode("mfa-factor", Store.Username(user), phone);
                    s.FactorId = code.Id;
                    return Json.Ok(new JsonObject
                    {
                        ["FactorId"] = code.Id,
                        ["FactorContactDetail"] = Store.MaskPhone(phone),
                        ["ExpiresIn"] = (int)Sessions.CodeLifetime.TotalSeconds,
                    });
                }, ResetScope);
            });

            app.MapPost("/api/mfa/factor/resend", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                return Authed(req, (s, user) =>
                {
                    var code = OwnFactor(sessions, user, Json.Str(body, "FactorId"));
                    if (code == null)
                        return Json.Error(404, "FactorNotFound", "No factor with this FactorId is waiting; generate a new one.");
                    if (!sessions.Resend(code))
                        return Json.Error(429, "ResendTooSoon", "A code was sent moments ago; wait before asking again.");
                    return Json.Ok(new JsonObject { ["FactorId"] = code.Id, ["FactorContactDetail"] = Store.MaskPhone(code.PhoneNumber), ["ExpiresIn"] = (int)Sessions.CodeLifetime.TotalSeconds });
                });
            });

            app.MapPost("/api/mfa/factor/verify", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                return Authed(req, (s, user) =>
                {
                    var code = OwnFactor(sessions, user, Json.Str(body, "FactorId"));
                    if (code == null)
                        return Json.Error(404, "FactorNotFound", "No factor with this FactorId is waiting; generate a new one.");
                    var error = sessions.Check(code, Json.Str(body, "Code"));
                    return error ?? Json.Ok(new JsonObject { ["FactorId"] = code.Id, ["Verified"] = true });
                });
            });

            app.MapPut("/api/mfa/preference", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                return Authed(req, (s, user) =>
                {
                    var preference = Json.Str(body, "Preference");
                    if (preference != "Active" && preference != "Skipped")
                        return Json.BadRequest("Preference must be Active or Skipped.");
                    var account = Store.Account(user);
                    var current = Json.Str(account, "MfaPreference");
                    var code = OwnFactor(sessions, user, Json.Str(body, "FactorId"));
                    // Turning it on or changing the number needs a verified factor; so does turning it off.
                    var needsFactor = preference == "Active" || current == "Active";
                    if (needsFactor && code?.Verified != true)
                        return Json.Error(401, "FactorNotVerified", "Verify a factor (POST /api/mfa/factor, then /api/mfa/factor/verify) and send its FactorId.");
                    account["MfaPreference"] = preference;
                    if (preference == "Active")
                        account["MfaPhoneNumber"] = code.PhoneNumber;
                    if (code != null)
                        sessions.DropCode(code);
                    store.Log($"two-step verification of {Store.Username(user)} is now {preference}" + (preference == "Active" ? " on " + code.PhoneNumber : ""));
                    return Json.Ok(MfaAnswer(user));
                });
            });

            // ---- password recovery
            app.MapPost("/api/password-reset/request", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                var username = Json.Str(body, "Username");
                var email = Json.Str(body, "Email");
                var dob = Json.Date(body, "DateOfBirth");
                if ((string.IsNullOrWhiteSpace(username) && string.IsNullOrWhiteSpace(email)) || dob == null)
                    return Json.Error(400, "InvalidRequest", "Username or Email, and DateOfBirth (yyyy-MM-dd), are required.", new JsonObject { ["Status"] = "Failed" });
                lock (store.Gate)
                {
                    var user = !string.IsNullOrWhiteSpace(username) ? store.FindUser(username) : store.FindUserByEmail(email);
                    if (user == null)
                        return Json.Error(404, "NoMatchingAccount", "No account matches these details.", new JsonObject { ["Status"] = "Failed" });
                    var account = Store.Account(user);
                    if (Json.Bool(account, "RecoveryLocked") == true)
                        return RecoveryLocked();
                    if (!SameDay(Json.Date((JsonObject)Store.Customer(user)["Profile"], "DateOfBirth"), dob))
                    {
                        // Wrong details for a known account: the third time locks it, and only a call unlocks it.
                        var failures = (Json.Int(account, "RecoveryFailures") ?? 0) + 1;
                        account["RecoveryFailures"] = failures;
                        if (failures < MaxRecoveryFailures)
                            return Json.Error(404, "NoMatchingAccount", "No account matches these details.", new JsonObject { ["Status"] = "Failed" });
                        account["Locked"] = true;
                        account["RecoveryLocked"] = true;
                        sessions.RevokeAll(Store.Username(user));
                        store.Log($"account {Store.Username(user)} locked after {failures} password reset requests with wrong details");
                        return RecoveryLocked();
                    }
                    account["RecoveryFailures"] = 0;
                    var requests = (Json.Int(account, "ResetRequests") ?? 0) + 1;
                    if (requests > MaxResetRequests)
                        return Json.Error(429, "TooManyResetRequests", "Too many reset requests for this account.", new JsonObject { ["Status"] = "TooManyResetRequests" });
                    account["ResetRequests"] = requests;
                    var activation = Store.NewToken(12);
                    account["ResetActivationCode"] = activation;
                    account["ResetActivationExpires"] = Json.Iso(DateTime.UtcNow + ActivationLifetime);
                    // The link's token is the reset's own session: it may ask for and check a two-step code, then reset.
                    var mfa = Json.Str(account, "MfaPreference") == "Active";
                    var reset = sessions.IssueScoped(Store.Username(user), ResetScope, ActivationLifetime, new JsonObject { ["mfa_required"] = mfa });
                    var link = $"{SiteUrl}/access/preactivation.do?activationCode={activation}&token={reset.AccessToken}";
                    store.Log($"password reset e-mail for {Store.Username(user)} to {Json.Str(account, "Email")}: activation code {activation}, link {link}");
                    return Json.Ok(new JsonObject { ["Status"] = "Success" });
                }
            });

            app.MapPost("/api/password-reset/verify", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                return Authed(req, (s, user) =>
                {
                    var code = sessions.FindCode(s.FactorId, "mfa-factor");
                    if (code == null)
                        return Json.Error(404, "FactorNotFound", "No code is waiting in this reset; ask for one (POST /api/mfa/factor).");
                    var error = sessions.Check(code, Json.Str(body, "Code"));
                    if (error != null)
                        return error;
                    sessions.DropCode(code);
                    s.Verified = true;
                    return Json.Ok(new JsonObject { ["Verified"] = true });
                }, ResetScope);
            });

            app.MapPost("/api/password-reset", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                lock (store.Gate)
                {
                    var (user, error) = FindActivation(store, Json.Str(body, "ActivationCode"));
                    if (error != null)
                        return error;
                    var account = Store.Account(user);
                    if (Json.Bool(account, "RecoveryLocked") == true)
                        return RecoveryLocked();
                    if (Json.Str(account, "MfaPreference") == "Active")
                    {
                        var (s, _, authError) = sessions.Authenticate(req, ResetScope);
                        if (authError != null || s.Scope != ResetScope || s.Username != Store.Username(user) || !s.Verified)
                            return Json.Error(401, "VerificationRequired", "This account uses two-step verification: send the reset link's token, with a code checked by POST /api/password-reset/verify.", new JsonObject { ["Status"] = "Unauthorised" });
                    }
                    var password = Json.Str(body, "NewPassword");
                    var weak = PasswordProblem(password, Store.Username(user));
                    if (weak != null)
                        return Json.Error(400, "WeakPassword", weak, new JsonObject { ["Status"] = "Failure" });
                    account["Password"] = password;
                    account["FailedSignIns"] = 0;
                    account["Locked"] = false;
                    account["ResetRequests"] = 0;
                    account.Remove("ResetActivationCode");
                    account.Remove("ResetActivationExpires");
                    sessions.RevokeAll(Store.Username(user));
                    store.Log($"password of {Store.Username(user)} reset; account unlocked");
                    return Json.Ok(new JsonObject { ["Status"] = "Success" });
                }
            });

            app.MapPost("/api/username-reminder", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                var email = Json.Str(body, "Email");
                var dob = Json.Date(body, "DateOfBirth");
                if (string.IsNullOrWhiteSpace(email) || dob == null)
                    return Json.Error(400, "InvalidRequest", "Email and DateOfBirth (yyyy-MM-dd) are required.", new JsonObject { ["Status"] = "Failure" });
                lock (store.Gate)
                {
                    var user = store.FindUserByEmail(email);
                    if (user == null || !SameDay(Json.Date((JsonObject)Store.Customer(user)["Profile"], "DateOfBirth"), dob))
                        return Json.Error(404, "NoMatchingAccount", "No account matches these details.", new JsonObject { ["Status"] = "NotFound" });
                    store.Log($"username reminder e-mailed to {email}: {Store.Username(user)}");
                    return Json.Ok(new JsonObject { ["Status"] = "Success", ["FoundUsername"] = Store.Username(user) });
                }
            });

            // ---- registration
            app.MapPost("/api/registration/email-check", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                var email = Json.Str(body, "Email");
                if (!IsEmail(email))
                    return Json.Error(400, "InvalidEmail", "The e-mail address is not valid.");
                lock (store.Gate)
                    return Portcullis(store, email) ?? Json.Ok(new JsonObject { ["Email"] = email, ["Available"] = !EmailTaken(store, email) });
            });

            app.MapPost("/api/registration/guest-users", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                var email = Json.Str(body, "Email");
                var password = Json.Str(body, "Password");
                if (!IsEmail(email))
                    return Json.Error(400, "InvalidEmail", "The e-mail address is not valid.");
                var weak = PasswordProblem(password, email);
                if (weak != null)
                    return Json.Error(400, "WeakPassword", weak);
                lock (store.Gate)
                {
                    if (Portcullis(store, email) is IResult blocked)
                        return blocked;
                    if (EmailTaken(store, email))
                        return Json.Error(409, "EmailAlreadyUsed", "An account already uses this e-mail address.");
                    var id = "G" + Store.NewCode(8);
                    store.GuestUsers[id] = new JsonObject
                    {
                        ["GuestUserId"] = id,
                        ["Email"] = email.Trim(),
                        ["Password"] = password,
                        ["MarketingConsent"] = Json.Bool(body, "MarketingConsent") == true,
                        ["Validated"] = false,
                    };
                    store.Log($"guest user {id} created for {email}");
                    return Json.Status(201, new JsonObject { ["GuestUserId"] = id });
                }
            });

            app.MapPut("/api/registration/guest-users/{id}", async (HttpRequest req, string id) =>
            {
                var body = await Json.ReadBody(req);
                var first = Json.Str(body, "FirstName")?.Trim();
                var last = Json.Str(body, "LastName")?.Trim();
                var dob = Json.Date(body, "DateOfBirth");
                var postcode = Store.NormalisePostcode(Json.Str(body, "Postcode"));
                if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(last) || dob == null || string.IsNullOrEmpty(postcode))
                    return Json.BadRequest("FirstName, LastName, DateOfBirth (yyyy-MM-dd) and Postcode are required.");
                if (!EngagementEndpoints.IsPostcode(postcode))
                    return Json.Error(400, "InvalidPostcode", "The postcode is not a UK postcode.");
                if (dob > DateTime.UtcNow.AddYears(-18))
                    return Json.Error(400, "TooYoung", "Customers registering must be 18 or over.");
                lock (store.Gate)
                {
                    if (!store.GuestUsers.TryGetValue(id, out var guest))
                        return Json.Error(404, "GuestUserNotFound", $"No guest user {id}.");
                    guest["Title"] = Json.Str(body, "Title");
                    guest["FirstName"] = first;
                    guest["LastName"] = last;
                    guest["DateOfBirth"] = Json.Iso(dob.Value);
                    guest["Postcode"] = postcode;
                    guest["Validated"] = true;
                    return Json.Ok(new JsonObject { ["GuestUserId"] = id, ["Validated"] = true });
                }
            });

            app.MapPost("/api/registration/policy-validation", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                lock (store.Gate)
                {
                    var (guest, policy, error) = MatchGuestPolicy(store, Json.Str(body, "GuestUserId"), Json.Str(body, "PolicyNumber"));
                    if (error != null)
                        return error;
                    var product = (JsonObject)policy["Product"];
                    return Json.Ok(new JsonObject { ["Status"] = "Valid", ["PolicyNumber"] = Json.Str(product, "PolicyNumber"), ["ProductType"] = Json.Str(product, "ProductType"), ["DisplayName"] = Json.Str(product, "DisplayName") });
                }
            });

            app.MapPost("/api/registration/activation-code", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                lock (store.Gate)
                {
                    var (_, error) = MatchActivationCode(store, Json.Str(body, "ActivationCode"), Json.Date(body, "DateOfBirth"));
                    return error ?? Json.Ok(new JsonObject { ["Status"] = "Valid" });
                }
            });

            app.MapPost("/api/registration/register", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                var username = Json.Str(body, "Username")?.Trim();
                if (username == null || !UsernamePattern.IsMatch(username))
                    return Json.Error(400, "InvalidUsername", "Username: 6 to 50 letters, digits or . _ @ -.");
                lock (store.Gate)
                {
                    if (store.FindUser(username) != null)
                        return Json.Error(409, "UsernameTaken", "This username is taken.");
                    JsonObject policy;
                    string email, password;
                    JsonObject guest = null;
                    var activationCode = Json.Str(body, "ActivationCode");
                    if (activationCode != null)
                    {
                        var (code, error) = MatchActivationCode(store, activationCode, Json.Date(body, "DateOfBirth"));
                        if (error != null)
                            return error;
                        policy = FindUnregistered(store, Json.Str(code, "PolicyNumber"));
                        email = Json.Str(body, "Email");
                        password = Json.Str(body, "Password");
                        if (!IsEmail(email))
                            return Json.Error(400, "InvalidEmail", "The e-mail address is not valid.");
                        if (Portcullis(store, email) is IResult blocked)
                            return blocked;
                        if (EmailTaken(store, email))
                            return Json.Error(409, "EmailAlreadyUsed", "An account already uses this e-mail address.");
                        var weak = PasswordProblem(password, username);
                        if (weak != null)
                            return Json.Error(400, "WeakPassword", weak);
                        code["Status"] = "Used";
                    }
                    else
                    {
                        var (g, p, error) = MatchGuestPolicy(store, Json.Str(body, "GuestUserId"), Json.Str(body, "PolicyNumber"));
                        if (error != null)
                            return error;
                        guest = g;
                        policy = p;
                        email = Json.Str(guest, "Email");
                        password = Json.Str(guest, "Password");
                    }
                    var user = NewCustomer(policy, username, email, password);
                    store.AddUser(user);
                    policy["Registered"] = true;
                    if (guest != null)
                        store.GuestUsers.Remove(Json.Str(guest, "GuestUserId"));
                    var partyId = Json.Str(Store.Customer(user), "PartyId");
                    store.Log($"registered {username} ({email}) holding {Json.Str(policy["Product"] as JsonObject, "PolicyNumber")}");
                    return Json.Status(201, new JsonObject { ["Username"] = username, ["PartyId"] = partyId });
                }
            });

            // ---- devices and the account itself
            app.MapGet("/api/devices", (HttpRequest req) => Authed(req, (s, user) =>
            {
                var list = ((JsonArray)Store.Account(user)["Devices"]).OfType<JsonObject>().Select(d =>
                {
                    var c = (JsonObject)d.DeepClone();
                    c["IsCurrentDevice"] = s.DeviceId != null && Json.Str(d, "DeviceId") == s.DeviceId;
                    return (JsonNode)c;
                }).ToArray();
                return Json.Ok(new JsonArray(list));
            }));

            app.MapDelete("/api/devices/{deviceId}", (HttpRequest req, string deviceId) => Authed(req, (s, user) =>
            {
                var devices = (JsonArray)Store.Account(user)["Devices"];
                var device = devices.OfType<JsonObject>().FirstOrDefault(d => Json.Str(d, "DeviceId") == deviceId);
                if (device == null)
                    return Json.Error(404, "DeviceNotFound", $"No registered device {deviceId}.");
                devices.Remove(device);
                sessions.RevokeAll(Store.Username(user), deviceId);
                store.Log($"device {deviceId} deregistered from {Store.Username(user)}");
                return Results.NoContent();
            }));

            app.MapDelete("/api/account", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                return Authed(req, (s, user) =>
                {
                    var password = Json.Str(body, "Password");
                    if (password != null && password != Json.Str(Store.Account(user), "Password"))
                        return Json.Error(401, "InvalidCredentials", "The password is not right.");
                    var username = Store.Username(user);
                    sessions.RevokeAll(username);
                    store.RemoveUser(username);
                    store.Log($"online account {username} deleted" + (Json.Str(body, "Reason") is string r ? " (reason: " + r + ")" : ""));
                    return Results.NoContent();
                });
            });
        }

        /// <summary>The security block: registration.json's PortcullisBlockedEmails may not register.</summary>
        static IResult Portcullis(Store store, string email) =>
            (store.Registration["PortcullisBlockedEmails"] as JsonArray)?.Any(e => string.Equals((string)e, email?.Trim(), StringComparison.OrdinalIgnoreCase)) == true
                ? Json.Error(403, "PortcullisDetected", "Registration with these details is blocked by the security checks.")
                : null;

        static IResult RecoveryLocked() =>
            Json.Error(403, "AccountLocked", "The account is locked after wrong details; call us to unlock it.", new JsonObject { ["Status"] = "AccountLocked" });

        static JsonObject MfaAnswer(JsonObject user)
        {
            var account = Store.Account(user);
            var preference = Json.Str(account, "MfaPreference");
            return new JsonObject
            {
                ["Preference"] = preference,
                ["FactorContactDetail"] = preference == "Active" ? Store.MaskPhone(Json.Str(account, "MfaPhoneNumber")) : null,
            };
        }

        static OneTimeCode OwnFactor(Sessions sessions, JsonObject user, string id)
        {
            var code = sessions.FindCode(id, "mfa-factor");
            return code != null && code.Username == Store.Username(user) ? code : null;
        }

        static string NormalisePhone(string phone)
        {
            if (string.IsNullOrWhiteSpace(phone))
                return null;
            var p = new string(phone.Where(c => !char.IsWhiteSpace(c) && c != '-').ToArray());
            return MobilePattern.IsMatch(p) ? p : null;
        }

        static bool SameDay(DateTime? a, DateTime? b) => a != null && b != null && a.Value.Date == b.Value.Date;

        static bool IsEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email) || !email.Contains('@'))
                return false;
            return MailAddress.TryCreate(email.Trim(), out var m) && m.Address == email.Trim() && m.Host.Contains('.');
        }

        static bool EmailTaken(Store store, string email) =>
            store.FindUserByEmail(email) != null || store.GuestUsers.Values.Any(g => string.Equals(Json.Str(g, "Email"), email?.Trim(), StringComparison.OrdinalIgnoreCase));

        /// <summary>Null when acceptable: 8 to 32 characters with a letter and a digit, not the username.</summary>
        static string PasswordProblem(string password, string username)
        {
            if (string.IsNullOrEmpty(password) || password.Length < 8 || password.Length > 32)
                return "The password must be 8 to 32 characters.";
            if (!password.Any(char.IsLetter) || !password.Any(char.IsDigit))
                return "The password must contain a letter and a digit.";
            if (string.Equals(password, username, StringComparison.OrdinalIgnoreCase))
                return "The password must not be the username.";
            return null;
        }

        static (JsonObject user, IResult error) FindActivation(Store store, string activationCode)
        {
            if (string.IsNullOrWhiteSpace(activationCode))
                return (null, Json.Error(400, "InvalidRequest", "ActivationCode is required.", new JsonObject { ["Status"] = "Invalid" }));
            var user = store.AllUsers.FirstOrDefault(u => Json.Str(Store.Account(u), "ResetActivationCode") == activationCode);
            if (user == null)
                return (null, Json.Error(404, "InvalidActivationCode", "The activation code is not known or was used.", new JsonObject { ["Status"] = "Invalid" }));
            if (Json.Date(Store.Account(user), "ResetActivationExpires") < DateTime.UtcNow)
                return (null, Json.Error(410, "ActivationCodeExpired", "The activation code has expired; request a new reset.", new JsonObject { ["Status"] = "Expired" }));
            return (user, null);
        }

        static JsonObject FindUnregistered(Store store, string policyNumber) =>
            ((JsonArray)store.Registration["UnregisteredPolicies"]).OfType<JsonObject>()
                .FirstOrDefault(p => string.Equals(Json.Str(p["Product"] as JsonObject, "PolicyNumber"), policyNumber?.Trim(), StringComparison.OrdinalIgnoreCase));

        static (JsonObject guest, JsonObject policy, IResult error) MatchGuestPolicy(Store store, string guestId, string policyNumber)
        {
            if (string.IsNullOrWhiteSpace(guestId) || string.IsNullOrWhiteSpace(policyNumber))
                return (null, null, Json.BadRequest("GuestUserId and PolicyNumber are required."));
            if (!store.GuestUsers.TryGetValue(guestId, out var guest))
                return (null, null, Json.Error(404, "GuestUserNotFound", $"No guest user {guestId}."));
            if (Json.Bool(guest, "Validated") != true)
                return (null, null, Json.Error(409, "GuestUserNotValidated", "Send the guest user's personal details first (PUT /api/registration/guest-users/{id})."));
            var policy = FindUnregistered(store, policyNumber);
            if (policy == null)
            {
                var held = store.AllUsers.Any(u => Store.FindProduct(u, policyNumber) != null);
                return held
                    ? (null, null, Json.Error(409, "AlreadyRegistered", "This policy is already registered to an online account."))
                    : (null, null, Json.Error(404, "PolicyNotFound", "No policy with this number can be registered."));
            }
            if (Json.Bool(policy, "Registered") == true)
                return (null, null, Json.Error(409, "AlreadyRegistered", "This policy is already registered to an online account."));
            var holder = (JsonObject)policy["Holder"];
            if (!string.Equals(Json.Str(holder, "LastName"), Json.Str(guest, "LastName"), StringComparison.OrdinalIgnoreCase))
                return (null, null, Json.Error(400, "PolicyHolderMismatch", "The policy holder's name does not match."));
            if (!SameDay(Json.Date(holder, "DateOfBirth"), Json.Date(guest, "DateOfBirth")))
                return (null, null, Json.Error(400, "DateOfBirthMismatch", "The date of birth does not match the policy's."));
            if (Store.NormalisePostcode(Json.Str(holder, "Postcode")) != Json.Str(guest, "Postcode"))
                return (null, null, Json.Error(400, "PostcodeMismatch", "The postcode does not match the policy's."));
            return (guest, policy, null);
        }

        static (JsonObject code, IResult error) MatchActivationCode(Store store, string activationCode, DateTime? dob)
        {
            if (string.IsNullOrWhiteSpace(activationCode))
                return (null, Json.Error(400, "InvalidRequest", "ActivationCode is required.", new JsonObject { ["Status"] = "Invalid" }));
            var code = ((JsonArray)store.Registration["ActivationCodes"]).OfType<JsonObject>()
                .FirstOrDefault(c => string.Equals(Json.Str(c, "ActivationCode"), activationCode.Trim(), StringComparison.OrdinalIgnoreCase));
            if (code == null)
                return (null, Json.Error(404, "InvalidActivationCode", "The activation code is not known.", new JsonObject { ["Status"] = "Invalid" }));
            if (Json.Str(code, "Status") == "Used")
                return (null, Json.Error(410, "ActivationCodeUsed", "The activation code was used already.", new JsonObject { ["Status"] = "Used" }));
            if (Json.Date(code, "Expires") < DateTime.UtcNow)
                return (null, Json.Error(410, "ActivationCodeExpired", "The activation code has expired.", new JsonObject { ["Status"] = "Expired" }));
            var policy = FindUnregistered(store, Json.Str(code, "PolicyNumber"));
            if (policy == null || Json.Bool(policy, "Registered") == true)
                return (null, Json.Error(409, "AlreadyRegistered", "The policy is already registered.", new JsonObject { ["Status"] = "AlreadyRegistered" }));
            if (dob != null && !SameDay(Json.Date((JsonObject)policy["Holder"], "DateOfBirth"), dob))
                return (null, Json.Error(400, "DateOfBirthMismatch", "The date of birth does not match the policy's.", new JsonObject { ["Status"] = "Invalid" }));
            return (code, null);
        }

        static JsonObject NewCustomer(JsonObject policy, string username, string email, string password)
        {
            var holder = (JsonObject)policy["Holder"];
            var product = (JsonObject)policy["Product"].DeepClone();
            var policyNumber = Json.Str(product, "PolicyNumber");
            return new JsonObject
            {
                ["Account"] = new JsonObject
                {
                    ["Username"] = username,
                    ["Password"] = password,
                    ["Email"] = email.Trim(),
                    ["MfaPreference"] = null,
                    ["MfaPhoneNumber"] = null,
                },
                ["Customer"] = new JsonObject
                {
                    ["PartyId"] = "P" + Store.NewCode(8),
                    ["Profile"] = new JsonObject
                    {
                        ["Name"] = new JsonObject { ["Title"] = Json.Str(holder, "Title"), ["FirstName"] = Json.Str(holder, "FirstName"), ["LastName"] = Json.Str(holder, "LastName") },
                        ["DateOfBirth"] = holder["DateOfBirth"]?.DeepClone(),
                        ["Address"] = holder["Address"]?.DeepClone(),
                        ["Email"] = email.Trim(),
                    },
                    ["CustomerDpaLevel"] = 1,
                    ["Products"] = new JsonArray(product),
                },
                ["Documents"] = new JsonObject { [policyNumber] = policy["Documents"]?.DeepClone() ?? new JsonArray() },
            };
        }
    }
}
