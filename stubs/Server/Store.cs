// The backend stand-in (the insurer's servers are not here): the data files, loaded into memory and changed there for the run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace SolsaVia.Server
{
    /// <summary>
    /// Holds everything the data folder describes. Changes (new addresses, beneficiaries, read
    /// messages, new accounts, …) live here for the run and are never written back to the files.
    /// All reads and changes happen under <see cref="Gate"/>.
    /// </summary>
    public sealed class Store
    {
        public const int MaxFailedSignIns = 5;

        public readonly object Gate = new object();
        readonly TextWriter _log;

        // username (lower case) -> the customer's file: { Account, Customer, Documents, Pensions, MyDrive, Messages, TailoredOffers, Quotes }
        readonly Dictionary<string, JsonObject> _users = new Dictionary<string, JsonObject>(StringComparer.OrdinalIgnoreCase);

        public JsonObject Addresses { get; }
        public JsonObject Registration { get; }
        public JsonObject Offers { get; }
        public JsonObject BeneficiaryForms { get; }
        public JsonObject Content { get; }
        public JsonObject PensionReference { get; }
        public JsonObject Support { get; }
        public JsonObject Paperless { get; }
        public JsonObject Vehicles { get; }

        public Dictionary<string, JsonObject> GuestUsers { get; } = new Dictionary<string, JsonObject>();

        public Store(string dataFolder, TextWriter log)
        {
            _log = log;
            if (!Directory.Exists(dataFolder))
                throw new DirectoryNotFoundException("Backend stand-in data folder not found: " + dataFolder);
            foreach (var file in Directory.GetFiles(Path.Combine(dataFolder, "customers"), "*.json").OrderBy(f => f, StringComparer.Ordinal))
            {
                var root = (JsonObject)Json.LoadFile(file);
                var username = Json.NodeStr(root["Account"], "Username");
                if (string.IsNullOrEmpty(username))
                    throw new InvalidDataException(file + ": Account.Username missing");
                PrepareAccount(root);
                _users[username] = root;
            }
            Addresses = (JsonObject)Json.LoadFile(Path.Combine(dataFolder, "addresses.json"));
            Registration = (JsonObject)Json.LoadFile(Path.Combine(dataFolder, "registration.json"));
            Offers = (JsonObject)Json.LoadFile(Path.Combine(dataFolder, "offers.json"));
            BeneficiaryForms = (JsonObject)Json.LoadFile(Path.Combine(dataFolder, "beneficiary-forms.json"));
            Content = (JsonObject)Json.LoadFile(Path.Combine(dataFolder, "content.json"));
            PensionReference = (JsonObject)Json.LoadFile(Path.Combine(dataFolder, "pension-reference.json"));
            Support = (JsonObject)Json.LoadFile(Path.Combine(dataFolder, "support.json"));
            Paperless = (JsonObject)Json.LoadFile(Path.Combine(dataFolder, "paperless.json"));
            Vehicles = (JsonObject)Json.LoadFile(Path.Combine(dataFolder, "vehicles.json"));
        }

        static void PrepareAccount(JsonObject root)
        {
            var account = (JsonObject)root["Account"];
            account["FailedSignIns"] ??= 0;
            account["Locked"] ??= false;
            account["Devices"] ??= new JsonArray();
            root["Customer"] ??= new JsonObject();
            root["Documents"] ??= new JsonObject();
            root["Pensions"] ??= new JsonObject();
            root["Messages"] ??= new JsonArray();
            root["TailoredOffers"] ??= new JsonArray();
            root["Quotes"] ??= new JsonArray();
        }

        public void Log(string line)
        {
            lock (_log)
            {
                _log.WriteLine("[backend] " + line);
                _log.Flush();
            }
        }

        public JsonObject FindUser(string username) =>
            username != null && _users.TryGetValue(username.Trim(), out var root) ? root : null;

        public IEnumerable<JsonObject> AllUsers => _users.Values;

        public JsonObject FindUserByEmail(string email) =>
            _users.Values.FirstOrDefault(u => string.Equals(Json.NodeStr(u["Account"], "Email"), email?.Trim(), StringComparison.OrdinalIgnoreCase));

        public void AddUser(JsonObject root)
        {
            PrepareAccount(root);
            _users[Json.NodeStr(root["Account"], "Username")] = root;
        }

        public bool RemoveUser(string username) => _users.Remove(username);

        public static JsonObject Account(JsonObject user) => (JsonObject)user["Account"];
        public static JsonObject Customer(JsonObject user) => (JsonObject)user["Customer"];
        public static string Username(JsonObject user) => Json.NodeStr(user["Account"], "Username");

        public static JsonArray Products(JsonObject user)
        {
            var customer = Customer(user);
            if (customer["Products"] is not JsonArray a)
                customer["Products"] = a = new JsonArray();
            return a;
        }

        /// <summary>The customer's product (or group account's product) with this policy number or secure policy number.</summary>
        public static JsonObject FindProduct(JsonObject user, string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                return null;
            var groupProducts = new[] { "GroupAccounts", "NorravoGroupAccounts" }
                .SelectMany(k => (Customer(user)[k] as JsonArray)?.OfType<JsonObject>() ?? Enumerable.Empty<JsonObject>())
                .SelectMany(a => (a["Products"] as JsonArray)?.OfType<JsonObject>() ?? Enumerable.Empty<JsonObject>());
            return Products(user).OfType<JsonObject>().Concat(groupProducts).FirstOrDefault(p =>
                string.Equals(Json.Str(p, "PolicyNumber"), number, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(Json.Str(p, "SecurePolicyNumber"), number, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Finds the customer's pension data ("Pensions" section) by policy or secure number.</summary>
        public static (JsonObject product, JsonObject pension) FindPension(JsonObject user, string number)
        {
            var product = FindProduct(user, number);
            if (product == null)
            {
                // Pensions held as platform sub-accounts are known by their account numbers.
                var pensionsByKey = (JsonObject)user["Pensions"];
                foreach (var p in pensionsByKey)
                    if (p.Value is JsonObject po && (string.Equals(p.Key, number, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(Json.Str(po, "SecurePolicyNumber"), number, StringComparison.OrdinalIgnoreCase)))
                        return (null, po);
                return (null, null);
            }
            var key = Json.Str(product, "PolicyNumber");
            return (product, ((JsonObject)user["Pensions"])[key] as JsonObject);
        }

        public static int CustomerDpaLevel(JsonObject user) => Json.Int(Customer(user), "CustomerDpaLevel") ?? 0;

        public static bool IsDpaLocked(JsonObject user, JsonObject product) =>
            (Json.Int(product, "DpaLevel") ?? 0) > CustomerDpaLevel(user);

        public static string NewToken(int bytes = 32)
        {
            var b = RandomNumberGenerator.GetBytes(bytes);
            return Convert.ToBase64String(b).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        public static string NewCode(int digits = 6)
        {
            var max = (int)Math.Pow(10, digits);
            return RandomNumberGenerator.GetInt32(0, max).ToString("D" + digits);
        }

        public static string MaskPhone(string phone)
        {
            if (string.IsNullOrEmpty(phone))
                return null;
            var digits = new string(phone.Where(char.IsDigit).ToArray());
            return digits.Length <= 3 ? digits : new string('*', digits.Length - 3) + digits.Substring(digits.Length - 3);
        }

        public static string NormalisePostcode(string postcode) =>
            postcode == null ? null : new string(postcode.Where(c => !char.IsWhiteSpace(c)).ToArray()).ToUpperInvariant();
    }
}
