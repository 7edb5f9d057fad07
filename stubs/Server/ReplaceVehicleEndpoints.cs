// The backend stand-in (the insurer's servers are not here): replacing the car on a motor policy
// (a mid-term adjustment): the registration lookup in the vehicle register (data/vehicles.json),
// the quote for the change and its acceptance.
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolsaVia.Server
{
    static class ReplaceVehicleEndpoints
    {
        const int MaxDaysAhead = 32;
        const int DeclinedFromGroup = 45;
        const decimal ReferredAboveValue = 75000m;
        const int UnknownGroup = 15;

        public static void Map(WebApplication app, Store store, Sessions sessions)
        {
            app.MapGet("/api/vehicles/{registration}", (HttpRequest req, string registration) =>
            {
                lock (store.Gate)
                {
                    var (_, _, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var key = Normalise(registration);
                    if (!Regex.IsMatch(key, "^(?=.*[0-9])[A-Z0-9]{2,7}$"))
                        return Json.Error(400, "InvalidRegistration", $"{registration} is not a UK registration number.");
                    var entry = store.Vehicles[key] as JsonObject;
                    if (Json.Bool(entry, "InsufficientData") == true)
                        return Json.Error(404, "InsufficientVehicleData", $"The register holds too few details of {registration} to quote.");
                    return Json.Ok(new JsonObject { ["Vehicles"] = entry?["Variants"]?.DeepClone() ?? new JsonArray() });
                }
            });

            // Body: {"CurrentRegistration","NewVehicle":{registrationNumber,make,model,yearManufactured},"VehicleValue","DateOfChange":"dd/MM/yyyy"}.
            app.MapPost("/api/products/{number}/vehicle-replacement/quotes", async (HttpRequest req, string number) =>
            {
                var body = await Json.ReadBody(req);
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var (product, productError) = MotorPolicy(user, number);
                    if (productError != null)
                        return productError;
                    var current = Json.Str(body, "CurrentRegistration");
                    var vehicle = Vehicles(product).FirstOrDefault(v => Normalise(Json.Str(v, "Registration")) == Normalise(current));
                    if (vehicle == null)
                        return Json.Error(400, "VehicleNotOnPolicy", $"{current} is not insured on {number}.");
                    var newVehicle = Json.Get(body, "NewVehicle") as JsonObject;
                    var entry = store.Vehicles[Normalise(Json.Str(newVehicle, "registrationNumber"))] as JsonObject;
                    var variant = (entry?["Variants"] as JsonArray)?.OfType<JsonObject>().FirstOrDefault(v =>
                        Json.Str(v, "make") == Json.Str(newVehicle, "make") && Json.Str(v, "model") == Json.Str(newVehicle, "model"));
                    if (variant == null)
                        return Json.Error(400, "UnknownVehicle", "The new vehicle is not in the vehicle register.");
                    var value = ParseValue(Json.Str(body, "VehicleValue"));
                    if (value == null)
                        return Json.Error(400, "InvalidVehicleValue", "VehicleValue must name an amount in pounds.");
                    var today = DateTime.UtcNow.Date;
                    var endOfCover = Json.Date(product, "LastDateOfCover") ?? Json.Date(product, "RenewalDate") ?? DateTime.MaxValue;
                    if (!DateTime.TryParseExact(Json.Str(body, "DateOfChange"), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateOfChange)
                        || dateOfChange < today || dateOfChange > today.AddDays(MaxDaysAhead) || dateOfChange > endOfCover.Date)
                        return Json.Error(400, "InvalidDateOfChange", $"The change must start between today and {MaxDaysAhead} days ahead, before the cover ends.");

                    var quotes = Quotes(user);
                    var reference = (quotes.OfType<JsonObject>().Count(q => Json.Str(q, "PolicyNumber") == Json.Str(product, "PolicyNumber")) + 1).ToString(CultureInfo.InvariantCulture);
                    var group = Json.Int(entry, "Group") ?? UnknownGroup;
                    var declined = group >= DeclinedFromGroup;
                    var referred = value > ReferredAboveValue;
                    var record = new JsonObject
                    {
                        ["PolicyNumber"] = Json.Str(product, "PolicyNumber"),
                        ["QuoteReference"] = reference,
                        ["CurrentRegistration"] = Json.Str(vehicle, "Registration"),
                        ["NewRegistration"] = Json.Str(variant, "registrationNumber"),
                        ["Description"] = Json.Str(variant, "make") + " " + Json.Str(variant, "model"),
                        ["DateOfChange"] = dateOfChange.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                        ["Status"] = declined ? "Declined" : referred ? "Referred" : "Quoted",
                    };
                    quotes.Add(record);
                    var answer = new JsonObject
                    {
                        ["Quote"] = new JsonObject { ["QuoteReference"] = reference, ["IsReferred"] = referred, ["IsDeclined"] = declined },
                    };
                    if (declined || referred)
                    {
                        store.Log($"vehicle replacement quote {reference} on {number} {Json.Str(record, "Status")!.ToLowerInvariant()}: {Json.Str(record, "Description")}, value {value}");
                        return Json.Ok(answer);
                    }

                    var premium = product["Premium"] as JsonObject;
                    var payments = PaymentsPerYear(Json.Str(premium, "PaymentFrequency"));
                    var currentAnnual = Math.Round((Json.Dec(premium, "Value") ?? 0m) * payments, 2);
                    var currentGroup = Json.Int(store.Vehicles[Normalise(current)] as JsonObject, "Group") ?? UnknownGroup;
                    var newAnnual = Math.Round(currentAnnual * (1 + group / 20m) / (1 + currentGroup / 20m) * ValueLoading(value.Value), 2);
                    var newInstallment = Math.Round(newAnnual / payments, 2);
                    record["NewInstallment"] = newInstallment;
                    answer["CurrentPremium"] = currentAnnual;
                    answer["NewPremium"] = newAnnual;
                    answer["ChangeInPremium"] = newAnnual - currentAnnual;
                    answer["CurrentInstallment"] = Json.Dec(premium, "Value");
                    answer["NewInstallment"] = newInstallment;
                    var newProduct = (JsonObject)product.DeepClone();
                    newProduct.Remove("$type");
                    newProduct["IsLoadingCompleted"] = true;
                    Replace(newProduct, record);
                    answer["NewMotorProduct"] = newProduct;
                    store.Log($"vehicle replacement quote {reference} on {number}: {Json.Str(record, "CurrentRegistration")} -> {Json.Str(record, "NewRegistration")} ({Json.Str(record, "Description")}) from {Json.Str(record, "DateOfChange")}, {currentAnnual} -> {newAnnual} a year");
                    return Json.Ok(answer);
                }
            });

            // Accepting a quote makes the change: at once when it starts today, else it stays
            // accepted until its date.
            app.MapPost("/api/products/{number}/vehicle-replacement/quotes/{reference}/acceptance", (HttpRequest req, string number, string reference) =>
            {
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var (product, productError) = MotorPolicy(user, number);
                    if (productError != null)
                        return productError;
                    var policyQuotes = Quotes(user).OfType<JsonObject>().Where(q => Json.Str(q, "PolicyNumber") == Json.Str(product, "PolicyNumber")).ToList();
                    var quote = policyQuotes.FirstOrDefault(q => Json.Str(q, "QuoteReference") == reference);
                    if (quote == null)
                        return Json.Error(404, "QuoteNotFound", $"No vehicle replacement quote {reference} on {number}.");
                    if (Json.Str(quote, "Status") != "Quoted")
                        return Json.Error(409, "QuoteNotAcceptable", $"Quote {reference} is {Json.Str(quote, "Status")!.ToLowerInvariant()}.");
                    if (policyQuotes.Any(q => Json.Str(q, "Status") == "Accepted"))
                        return Json.Error(409, "ReplacementPending", $"A vehicle replacement on {number} is already accepted.");
                    quote["Status"] = "Accepted";
                    var dateOfChange = DateTime.ParseExact(Json.Str(quote, "DateOfChange")!, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    if (dateOfChange <= DateTime.UtcNow.Date)
                        Replace(product, quote);
                    store.Log($"vehicle replacement accepted for {Store.Username(user)} on {number}: {Json.Str(quote, "CurrentRegistration")} -> {Json.Str(quote, "NewRegistration")} from {Json.Str(quote, "DateOfChange")}{(dateOfChange <= DateTime.UtcNow.Date ? ", changed now" : string.Empty)}");
                    return Json.Ok(new JsonObject { ["QuoteReference"] = reference, ["Status"] = "Accepted", ["DateOfChange"] = Json.Str(quote, "DateOfChange") });
                }
            });
        }

        static (JsonObject product, IResult error) MotorPolicy(JsonObject user, string number)
        {
            var product = Store.FindProduct(user, number);
            if (product == null || Json.Str(product, "$type") != "MotorProduct")
                return (null, Json.Error(404, "ProductNotFound", $"The customer holds no motor policy {number}."));
            if (Store.IsDpaLocked(user, product))
                return (null, Json.Error(403, "DpaLocked", "The policy needs a higher data-protection level; unlock it first."));
            return (product, null);
        }

        static JsonArray Quotes(JsonObject user) =>
            user["VehicleReplacementQuotes"] as JsonArray ?? (JsonArray)(user["VehicleReplacementQuotes"] = new JsonArray());

        static System.Collections.Generic.IEnumerable<JsonObject> Vehicles(JsonObject product) =>
            (product["InsuredVehicles"] as JsonArray)?.OfType<JsonObject>() ?? Enumerable.Empty<JsonObject>();

        /// <summary>The quoted vehicle takes the replaced one's place, at the quote's premium.</summary>
        static void Replace(JsonObject product, JsonObject quote)
        {
            var vehicle = Vehicles(product).First(v => Normalise(Json.Str(v, "Registration")) == Normalise(Json.Str(quote, "CurrentRegistration")));
            vehicle["Registration"] = Json.Str(quote, "NewRegistration");
            vehicle["Description"] = Json.Str(quote, "Description");
            if (product["Premium"] is JsonObject premium && Json.Dec(quote, "NewInstallment") is decimal installment)
            {
                premium["Value"] = installment;
                premium["NextInstallment"] = installment;
            }
        }

        static string Normalise(string registration) => Regex.Replace(registration ?? string.Empty, @"\s", string.Empty).ToUpperInvariant();

        /// <summary>The highest amount the value names: "£5,001 to £10,000" is 10000, "40000" is 40000.</summary>
        static decimal? ParseValue(string value)
        {
            var amounts = Regex.Matches(value ?? string.Empty, @"\d[\d,]*").Select(m => decimal.Parse(m.Value.Replace(",", string.Empty), CultureInfo.InvariantCulture)).ToList();
            return amounts.Count == 0 ? null : amounts.Max();
        }

        static decimal ValueLoading(decimal value) =>
            value <= 5000m ? 0.95m : value <= 10000m ? 1m : value <= 20000m ? 1.05m : value <= 35000m ? 1.12m : 1.12m + (value - 35000m) / 200000m;

        static int PaymentsPerYear(string frequency) => frequency switch
        {
            "Monthly" => 12,
            "Quarterly" => 4,
            "HalfYearly" => 2,
            "Yearly" => 1,
            _ => 12,
        };
    }
}
