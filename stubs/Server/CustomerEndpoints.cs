// The backend stand-in (the insurer's servers are not here): the customer, products, accounts, documents and address.
using System;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolsaVia.Server
{
    static class CustomerEndpoints
    {
        /// <summary>The fields every product has (framework class Product), sent in the customer summary.</summary>
        static readonly string[] SummaryFields =
        {
            "$type", "PolicyNumber", "SecurePolicyNumber", "SecureMemberNumber", "DisplayName", "ProductType",
            "ProductSubType", "EmployerName", "DpaLevel", "PensionProvider",
        };

        public static void Map(WebApplication app, Store store, Sessions sessions)
        {
            app.MapGet("/api/customer", (HttpRequest req) =>
            {
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var details = string.Equals(req.Query["details"], "true", StringComparison.OrdinalIgnoreCase);
                    return Json.Ok(CustomerAnswer(user, details));
                }
            });

            app.MapGet("/api/products", (HttpRequest req) =>
            {
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    return Json.Ok(new JsonArray(Store.Products(user).OfType<JsonObject>().Select(p => (JsonNode)Summary(user, p)).ToArray()));
                }
            });

            app.MapGet("/api/products/{number}", (HttpRequest req, string number) =>
            {
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var product = Store.FindProduct(user, number);
                    if (product == null)
                        return Json.Error(404, "ProductNotFound", $"The customer holds no product {number}.");
                    if (Store.IsDpaLocked(user, product))
                        return Json.Error(403, "DpaLocked", "The product's details need a higher data-protection level; unlock it first.",
                            new JsonObject { ["DpaLevel"] = Json.Int(product, "DpaLevel"), ["CustomerDpaLevel"] = Store.CustomerDpaLevel(user) });
                    return Json.Ok(Full(product));
                }
            });

            app.MapGet("/api/group-accounts/{accountNumber}", (HttpRequest req, string accountNumber) =>
            {
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var customer = Store.Customer(user);
                    var account = new[] { "GroupAccounts", "NorravoGroupAccounts" }
                        .SelectMany(k => (customer[k] as JsonArray)?.OfType<JsonObject>() ?? Enumerable.Empty<JsonObject>())
                        .FirstOrDefault(a => string.Equals(Json.Str(a, "AccountNumber"), accountNumber, StringComparison.OrdinalIgnoreCase)
                            || string.Equals(Json.Str(a, "SecureAccountNumber"), accountNumber, StringComparison.OrdinalIgnoreCase));
                    if (account == null)
                        return Json.Error(404, "GroupAccountNotFound", $"The customer holds no group account {accountNumber}.");
                    return Json.Ok(account.DeepClone());
                }
            });

            app.MapGet("/api/platform-accounts", (HttpRequest req) =>
            {
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var accounts = Store.Customer(user)["PlatformAccounts"] as JsonObject;
                    // A customer whose platform is down for maintenance (its reason in the data) gets the platform's error.
                    if (Json.Str(accounts, "Unavailable") is string reason)
                        return Json.Error(503, "PlatformUnavailable", reason);
                    return Json.Ok(accounts?.DeepClone() ?? new JsonObject { ["MyMoneyAccounts"] = new JsonArray() });
                }
            });

            app.MapGet("/api/products/{number}/documents", (HttpRequest req, string number) =>
            {
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var product = Store.FindProduct(user, number);
                    if (product == null)
                        return Json.Error(404, "ProductNotFound", $"The customer holds no product {number}.");
                    if (Store.IsDpaLocked(user, product))
                        return Json.Error(403, "DpaLocked", "The product's documents need a higher data-protection level.");
                    var docs = ((JsonObject)user["Documents"])[Json.Str(product, "PolicyNumber")] as JsonArray ?? new JsonArray();
                    var ordered = docs.OfType<JsonObject>()
                        .OrderByDescending(d => Json.Str(d, "EffectiveDate") ?? "", StringComparer.Ordinal)
                        .Select(d => (JsonNode)d.DeepClone()).ToArray();
                    return Json.Ok(new JsonArray(ordered));
                }
            });

            app.MapGet("/api/documents/{id}", (HttpRequest req, string id) =>
            {
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    foreach (var pair in (JsonObject)user["Documents"])
                    {
                        var doc = (pair.Value as JsonArray)?.OfType<JsonObject>().FirstOrDefault(d => Json.Str(d, "Id") == id);
                        if (doc == null)
                            continue;
                        var product = Store.FindProduct(user, pair.Key);
                        if (product != null && Store.IsDpaLocked(user, product))
                            return Json.Error(403, "DpaLocked", "The product's documents need a higher data-protection level.");
                        var pdf = Pdf.Make(Json.Str(doc, "FullName") ?? Json.Str(doc, "Name"),
                            $"Policy {pair.Key}", $"Effective {Json.Str(doc, "EffectiveDate")?.Substring(0, 10)}", "Issued by the SolsaVia backend stand-in.");
                        return Results.File(pdf, "application/pdf", (Json.Str(doc, "Name") ?? id) + ".pdf");
                    }
                    return Json.Error(404, "DocumentNotFound", $"No document {id} for this customer.");
                }
            });

            // Which channel may change the address: InApp while the customer holds no product that forbids it.
            app.MapGet("/api/customer/address-change-channel", (HttpRequest req) =>
            {
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var channel = Json.Str(Store.Customer(user), "AddressChangeChannel") ?? "InApp";
                    return Json.Ok(new JsonObject { ["Channel"] = channel });
                }
            });

            app.MapPut("/api/customer/address", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var address = Json.Get(body, "Address") as JsonObject ?? body;
                    var line1 = Json.Str(address, "AddressLine1");
                    var postcode = Store.NormalisePostcode(Json.Str(address, "Postcode"));
                    if (string.IsNullOrWhiteSpace(line1) || string.IsNullOrWhiteSpace(postcode))
                        return Json.BadRequest("Address.AddressLine1 and Address.Postcode are required.");
                    if (!EngagementEndpoints.IsPostcode(postcode))
                        return Json.Error(400, "InvalidPostcode", "The postcode is not a UK postcode.");
                    var channel = Json.Str(Store.Customer(user), "AddressChangeChannel") ?? "InApp";
                    if (channel != "InApp")
                        return Json.Error(409, "AddressChangeNotAllowedInApp", "This customer's address can only be changed by " + channel + ".");
                    var known = (store.Addresses[postcode] as JsonArray)?.OfType<JsonObject>()
                        .FirstOrDefault(a => string.Equals(Json.Str(a, "AddressLine1"), line1, StringComparison.OrdinalIgnoreCase));
                    if (known == null)
                        return Json.Error(400, "UnknownAddress", "The address is not one the postcode lookup offers.");
                    var profile = Store.Customer(user)["Profile"] as JsonObject;
                    var old = profile?["Address"]?.DeepClone();
                    if (string.Equals(Json.Str(old as JsonObject, "AddressLine1"), line1, StringComparison.OrdinalIgnoreCase)
                        && Store.NormalisePostcode(Json.Str(old as JsonObject, "Postcode")) == postcode)
                        return Json.Error(409, "AddressUnchanged", "This is already the customer's address.");
                    profile["Address"] = known.DeepClone();
                    store.Log($"address of {Store.Username(user)} changed to {line1}, {postcode}");
                    return Json.Ok(new JsonObject { ["PreviousAddress"] = old, ["Address"] = known.DeepClone() });
                }
            });
        }

        static JsonObject CustomerAnswer(JsonObject user, bool details)
        {
            var customer = (JsonObject)Store.Customer(user).DeepClone();
            var products = Store.Products(user).OfType<JsonObject>()
                .Select(p => (JsonNode)(details && !Store.IsDpaLocked(user, p) ? Full(p) : Summary(user, p))).ToArray();
            customer["Products"] = new JsonArray(products);
            customer.Remove("AddressChangeChannel");
            customer["CurrentUtcDateTime"] = Json.Iso(DateTime.UtcNow);
            customer["GroupAccounts"] ??= new JsonArray();
            customer["NorravoGroupAccounts"] ??= new JsonArray();
            customer["PlatformAccounts"] ??= new JsonObject { ["MyMoneyAccounts"] = new JsonArray() };
            customer["Eligibilities"] ??= new JsonArray();
            customer["ValueAddedServices"] ??= new JsonArray();
            // "$type" must stay the first property of each product; JsonObject keeps insertion order.
            return customer;
        }

        static JsonObject Summary(JsonObject user, JsonObject product)
        {
            var o = new JsonObject();
            foreach (var f in SummaryFields)
                if (product.TryGetPropertyValue(f, out var v))
                    o[f] = v?.DeepClone();
            o["IsLoadingCompleted"] = false;
            return o;
        }

        static JsonObject Full(JsonObject product)
        {
            var o = (JsonObject)product.DeepClone();
            o["IsLoadingCompleted"] = true;
            return o;
        }
    }

    /// <summary>Writes a one-page PDF with a few lines of text (the documents' stand-in content).</summary>
    static class Pdf
    {
        public static byte[] Make(params string[] lines)
        {
            static string Esc(string s) => (s ?? "").Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            var text = new StringBuilder("BT /F1 14 Tf 72 760 Td 18 TL ");
            foreach (var l in lines)
                text.Append('(').Append(Esc(l)).Append(") Tj T* ");
            text.Append("ET");
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                $"<< /Length {Encoding.ASCII.GetByteCount(text.ToString())} >>\nstream\n{text}\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
            };
            var sb = new StringBuilder("%PDF-1.4\n");
            var offsets = new int[objects.Length];
            for (var i = 0; i < objects.Length; i++)
            {
                offsets[i] = Encoding.ASCII.GetByteCount(sb.ToString());
                sb.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            var xref = Encoding.ASCII.GetByteCount(sb.ToString());
            sb.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (var off in offsets)
                sb.Append(off.ToString("D10")).Append(" 00000 n \n");
            sb.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(sb.ToString());
        }
    }
}
