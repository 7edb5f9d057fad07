// The backend stand-in (the insurer's servers are not here): the photo ID check that unlocks a
// policy above the customer's data-protection level.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolsaVia.Server
{
    static class VerificationEndpoints
    {
        static readonly string[] DocumentTypes = { "Passport", "DriversLicense" };

        public static void Map(WebApplication app, Store store, Sessions sessions)
        {
            // Both photos must be pictures (PNG or JPEG). The document must be one of the identity
            // documents held for the customer (Account.IdentityDocuments); then the customer's
            // data-protection level rises to the policy's, which unlocks it, and the check is recorded.
            app.MapPost("/api/verification/photo-id", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var number = Json.Str(body, "PolicyNumber");
                    var documentType = DocumentTypes.FirstOrDefault(t => string.Equals(t, Json.Str(body, "DocumentType"), StringComparison.OrdinalIgnoreCase));
                    var documentPhoto = Picture(Json.Str(body, "DocumentPhoto"));
                    var selfie = Picture(Json.Str(body, "Selfie"));
                    if (string.IsNullOrWhiteSpace(number) || documentType == null)
                        return Json.BadRequest("PolicyNumber and DocumentType (Passport or DriversLicense) are required.");
                    if (documentPhoto == null || selfie == null)
                        return Json.Error(400, "InvalidPhoto", "DocumentPhoto and Selfie must be PNG or JPEG pictures, in base64.");
                    var product = Store.FindProduct(user, number);
                    if (product == null)
                        return Json.Error(404, "ProductNotFound", $"The customer holds no policy {number}.");
                    if (!Store.IsDpaLocked(user, product))
                        return Json.Error(409, "NotLocked", $"Policy {number} is not locked.");

                    var account = Store.Account(user);
                    var held = (account["IdentityDocuments"] as JsonArray)?.Select(d => (string)d).ToList();
                    var accepted = held != null && held.Contains(documentType);
                    var policyNumber = Json.Str(product, "PolicyNumber");
                    if (account["PhotoVerifications"] is not JsonArray checks)
                        account["PhotoVerifications"] = checks = new JsonArray();
                    checks.Add(new JsonObject { ["PolicyNumber"] = policyNumber, ["DocumentType"] = documentType, ["Status"] = accepted ? "Accepted" : "Rejected", ["Checked"] = Json.Iso(DateTime.UtcNow) });
                    if (!accepted)
                    {
                        store.Log($"photo ID check for {Store.Username(user)} ({documentType}) rejected: no such document is held for the customer; policy {policyNumber} stays locked");
                        return Json.Ok(new JsonObject { ["Status"] = "Rejected", ["Reason"] = "DocumentNotRecognised", ["PolicyNumber"] = policyNumber });
                    }

                    var before = Store.CustomerDpaLevel(user);
                    var level = Json.Int(product, "DpaLevel") ?? before;
                    Store.Customer(user)["CustomerDpaLevel"] = level;
                    store.Log($"photo ID check for {Store.Username(user)} ({documentType}) accepted: policy {policyNumber} unlocked (data-protection level {before} -> {level})");
                    return Json.Ok(new JsonObject { ["Status"] = "Accepted", ["PolicyNumber"] = policyNumber, ["CustomerDpaLevel"] = level });
                }
            });
        }

        static byte[] Picture(string base64)
        {
            byte[] bytes;
            try
            {
                bytes = Convert.FromBase64String(base64 ?? "");
            }
            catch (FormatException)
            {
                return null;
            }
            var png = bytes.Length > 8 && bytes[0] == 0x89 && bytes[1] == (byte)'P' && bytes[2] == (byte)'N' && bytes[3] == (byte)'G';
            var jpeg = bytes.Length > 3 && bytes[0] == 0xFF && bytes[1] == 0xD8 && bytes[2] == 0xFF;
            return png || jpeg ? bytes : null;
        }
    }
}
