// The backend stand-in (the insurer's servers are not here): MyDrive, messages, offers, quotes, addresses, content and web pages.
using System;
using System.Linq;
using System.Net;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolsaVia.Server
{
    static class EngagementEndpoints
    {
        static readonly Regex PostcodePattern = new Regex(@"^[A-Z]{1,2}[0-9][A-Z0-9]?[0-9][A-Z]{2}$");

        public static bool IsPostcode(string normalised) => normalised != null && PostcodePattern.IsMatch(normalised);

        /// <summary>A saved quote as the quote service answers it: its start date as the customer reads it (dd/MM/yyyy).</summary>
        static JsonNode QuoteAnswer(JsonObject quote)
        {
            var answer = (JsonObject)quote.DeepClone();
            if (Json.Date(quote, "PolicyStartDate") is DateTime start)
                answer["PolicyStartDate"] = start.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            return answer;
        }

        public static void Map(WebApplication app, Store store, Sessions sessions)
        {
            IResult Authed(HttpRequest req, Func<JsonObject, IResult> handler)
            {
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    return error ?? handler(user);
                }
            }

            IResult WithMyDrive(HttpRequest req, Func<JsonObject, JsonObject, string, IResult> handler)
            {
                lock (store.Gate)
                {
                    var (session, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var eligible = Store.Products(user).OfType<JsonObject>().Any(p =>
                        Json.Str(p, "$type") == "BellalinOnlineMotorProduct" && p["MyDriveProduct"] is JsonObject);
                    var myDrive = user["MyDrive"] as JsonObject;
                    if (!eligible || myDrive == null)
                        return Json.Error(403, "NotEligibleForMyDrive", "MyDrive needs an online motor policy that includes it.");
                    return handler(user, myDrive, session.DeviceId);
                }
            }

            // ---- MyDrive: one device per customer records the journeys (the one signed in when it
            // was activated); ActivatedOn is when the customer joined MyDrive.
            bool ActiveOn(JsonObject md, string device) => Json.Bool(md, "Activated") == true && Json.Str(md, "DeviceId") == device;

            app.MapGet("/api/mydrive/status", (HttpRequest req) => WithMyDrive(req, (user, md, device) =>
                Json.Ok(new JsonObject { ["Activated"] = ActiveOn(md, device), ["ActivatedOn"] = md["ActivatedOn"]?.DeepClone() })));

            app.MapPost("/api/mydrive/activation", (HttpRequest req) => WithMyDrive(req, (user, md, device) =>
            {
                if (ActiveOn(md, device))
                    return Json.Error(409, "AlreadyActivated", "MyDrive is already active on this device.");
                if (string.IsNullOrEmpty(device))
                    return Json.Error(400, "NoDevice", "Sign in with a DeviceId to register it for MyDrive.");
                var previous = Json.Bool(md, "Activated") == true ? Json.Str(md, "DeviceId") : null;
                if (previous == null)
                    md["ActivatedOn"] = Json.Iso(DateTime.UtcNow);
                md["Activated"] = true;
                md["DeviceId"] = device;
                store.Log($"MyDrive activated for {Store.Username(user)} on device {device}" + (previous != null ? $" (replacing {previous})" : string.Empty));
                return Json.Ok(new JsonObject { ["Activated"] = true, ["ActivatedOn"] = md["ActivatedOn"]?.DeepClone() });
            }));

            app.MapDelete("/api/mydrive/activation", (HttpRequest req) => WithMyDrive(req, (user, md, device) =>
            {
                if (Json.Bool(md, "Activated") != true)
                    return Json.Error(409, "NotActivated", "MyDrive is not active for this customer.");
                md["Activated"] = false;
                md.Remove("ActivatedOn");
                md.Remove("DeviceId");
                store.Log($"MyDrive deactivated for {Store.Username(user)}");
                return Results.NoContent();
            }));

            app.MapGet("/api/mydrive/scores", (HttpRequest req) => WithMyDrive(req, (user, md, device) =>
            {
                var journeys = (md["Journeys"] as JsonArray)?.OfType<JsonObject>().ToList() ?? new();
                if (journeys.Count == 0)
                    return Json.Error(404, "NoJourneys", "No journeys recorded yet, so there is no score.");
                // ScoreSummary is worked out from the journeys, weighted by distance.
                double totalDistance = journeys.Sum(j => (double?)j["Distance"]?.GetValue<double>() ?? 0);
                int Weighted(Func<JsonObject, int> pick) => (int)Math.Round(journeys.Sum(j => pick(j) * ((double?)j["Distance"]?.GetValue<double>() ?? 0)) / Math.Max(totalDistance, 1));
                int Component(JsonObject j, string name) => Json.Int(j["ComponentScores"] as JsonObject, name) ?? 0;
                var duration = journeys.Aggregate(TimeSpan.Zero, (t, j) => t + TimeSpan.Parse(Json.Str(j, "Duration") ?? "0"));
                return Json.Ok(new JsonObject
                {
                    ["OverallScore"] = Weighted(j => Json.Int(j, "OverallScore") ?? 0),
                    ["AccelerationScore"] = Weighted(j => Component(j, "Acceleration")),
                    ["BrakingScore"] = Weighted(j => Component(j, "Braking")),
                    ["CorneringScore"] = Weighted(j => Component(j, "Cornering")),
                    ["SpeedingScore"] = Weighted(j => Component(j, "Speed")),
                    ["DistractedDrivingScore"] = Weighted(j => Component(j, "PhoneDistraction")),
                    ["Distance"] = Math.Round(totalDistance, 1),
                    ["Duration"] = duration.ToString("c"),
                    ["NumberOfTrips"] = journeys.Count,
                });
            }));

            app.MapGet("/api/mydrive/journeys", (HttpRequest req) => WithMyDrive(req, (user, md, device) =>
            {
                var list = (md["Journeys"] as JsonArray)?.OfType<JsonObject>()
                    .OrderByDescending(j => Json.Str(j, "StartDate"), StringComparer.Ordinal)
                    .Select(j =>
                    {
                        var c = (JsonObject)j.DeepClone();
                        c["Points"] = null;
                        c["Events"] = null;
                        return (JsonNode)c;
                    }).ToArray() ?? Array.Empty<JsonNode>();
                return Json.Ok(new JsonArray(list));
            }));

            app.MapGet("/api/mydrive/journeys/{id}", (HttpRequest req, string id) => WithMyDrive(req, (user, md, device) =>
            {
                var journey = (md["Journeys"] as JsonArray)?.OfType<JsonObject>().FirstOrDefault(j => Json.Str(j, "Id") == id);
                return journey == null ? Json.Error(404, "JourneyNotFound", $"No journey {id}.") : Json.Ok(journey.DeepClone());
            }));

            app.MapGet("/api/mydrive/insights", (HttpRequest req) => WithMyDrive(req, (user, md, device) =>
                Json.Ok(md["Insights"]?.DeepClone() ?? new JsonObject { ["Insights"] = new JsonArray() })));

            // ---- messages
            app.MapGet("/api/messages", (HttpRequest req) => Authed(req, user =>
            {
                var list = ((JsonArray)user["Messages"]).OfType<JsonObject>()
                    .OrderByDescending(m => Json.Str(m, "Created"), StringComparer.Ordinal)
                    .Select(m => (JsonNode)m.DeepClone()).ToArray();
                return Json.Ok(new JsonArray(list));
            }));

            app.MapPost("/api/messages/{id}/read", (HttpRequest req, string id) => Authed(req, user =>
            {
                var message = ((JsonArray)user["Messages"]).OfType<JsonObject>().FirstOrDefault(m => Json.Str(m, "Id") == id);
                if (message == null)
                    return Json.Error(404, "MessageNotFound", $"No message {id}.");
                message["IsRead"] = true;
                return Json.Ok(message.DeepClone());
            }));

            app.MapDelete("/api/messages/{id}", (HttpRequest req, string id) => Authed(req, user =>
            {
                var list = (JsonArray)user["Messages"];
                var message = list.OfType<JsonObject>().FirstOrDefault(m => Json.Str(m, "Id") == id);
                if (message == null)
                    return Json.Error(404, "MessageNotFound", $"No message {id}.");
                list.Remove(message);
                return Results.NoContent();
            }));

            // ---- offers and quotes
            app.MapGet("/api/offers/new-business", (HttpRequest req) => Authed(req, user =>
            {
                // Offers for product types the customer already holds are left out.
                var held = Store.Products(user).OfType<JsonObject>().Select(p => Json.Str(p, "ProductType")).ToHashSet(StringComparer.OrdinalIgnoreCase);
                var list = ((JsonArray)store.Offers["NewBusiness"]).OfType<JsonObject>()
                    .Where(o => !held.Contains(Json.Str(o["Context"] as JsonObject, "ProductType") ?? ""))
                    .Select(o => (JsonNode)o.DeepClone()).ToArray();
                return Json.Ok(new JsonArray(list));
            }));

            app.MapGet("/api/offers/tailored", (HttpRequest req) => Authed(req, user =>
                Json.Ok(user["TailoredOffers"].DeepClone())));

            app.MapGet("/api/offers/{creativeId}", (HttpRequest req, string creativeId) => Authed(req, user =>
            {
                var offer = ((JsonArray)store.Offers["NewBusiness"]).Concat((JsonArray)user["TailoredOffers"]).OfType<JsonObject>()
                    .FirstOrDefault(o => Json.Str(o, "CreativeId") == creativeId);
                return offer == null ? Json.Error(404, "OfferNotFound", $"No offer {creativeId}.") : Json.Ok(offer.DeepClone());
            }));

            app.MapGet("/api/quotes", (HttpRequest req) => Authed(req, user =>
            {
                var today = DateTime.UtcNow.Date;
                // Quotes whose start date has passed are no longer offered.
                var list = ((JsonArray)user["Quotes"]).OfType<JsonObject>()
                    .Where(q => Json.Date(q, "PolicyStartDate") is not DateTime d || d >= today)
                    .Select(QuoteAnswer).ToArray();
                return Json.Ok(new JsonArray(list));
            }));

            app.MapGet("/api/quotes/{reference}", (HttpRequest req, string reference) => Authed(req, user =>
            {
                var quote = ((JsonArray)user["Quotes"]).OfType<JsonObject>()
                    .FirstOrDefault(q => string.Equals(Json.Str(q, "QuoteReference"), reference, StringComparison.OrdinalIgnoreCase));
                return quote == null ? Json.Error(404, "QuoteNotFound", $"No saved quote {reference}.") : Json.Ok(QuoteAnswer(quote));
            }));

            // ---- addresses by postcode (no sign-in needed: registration and beneficiary forms use it too)
            app.MapGet("/api/addresses", (HttpRequest req) =>
            {
                var postcode = Store.NormalisePostcode(req.Query["postcode"].ToString());
                if (string.IsNullOrEmpty(postcode))
                    return Json.BadRequest("The postcode query parameter is required.");
                if (!IsPostcode(postcode))
                    return Json.Error(400, "InvalidPostcode", "The postcode is not a UK postcode.");
                lock (store.Gate)
                {
                    var list = store.Addresses[postcode] as JsonArray;
                    return Json.Ok(list?.DeepClone() ?? new JsonArray());
                }
            });

            // ---- content (ServerConfiguration.ContentBaseUrl) and web pages (AppConfiguration.BellalinBaseUrl)
            // CMS content by its path under the content root: {area}/{version}/{locale}/{identifier}.json,
            // e.g. solsavia-prospect/v2/en-GB/offers.json (the keys of data/content.json).
            app.MapGet("/content/{**path}", (string path) =>
            {
                path = (path ?? "").Trim('/');
                lock (store.Gate)
                {
                    var node = path.Length == 0 ? null : store.Content[path];
                    return node == null ? Json.Error(404, "ContentNotFound", $"No content {path}.") : Json.Ok(node.DeepClone());
                }
            });

            // A signed-in web journey: a one-time URL on the web stand-in for a portal path.
            app.MapPost("/api/web-journeys", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                var path = Json.Str(body, "Path");
                if (string.IsNullOrWhiteSpace(path))
                    return Json.BadRequest("Path is required.");
                return Authed(req, user =>
                {
                    var token = Store.NewToken(18);
                    var url = $"{req.Scheme}://{req.Host}/web/{path.TrimStart('/')}" + (path.Contains('?') ? "&" : "?") + "sso=" + token;
                    store.Log($"web journey for {Store.Username(user)}: {url}");
                    return Json.Ok(new JsonObject { ["Url"] = url });
                });
            });

            app.MapGet("/web/{**path}", (HttpRequest req, string path) =>
                Results.Content("<!DOCTYPE html><html><head><title>SolsaVia web (stand-in)</title></head><body><h1>SolsaVia web page</h1><p>Backend stand-in page for /web/"
                    + WebUtility.HtmlEncode(path ?? "") + WebUtility.HtmlEncode(req.QueryString.ToString()) + "</p></body></html>", "text/html"));

            app.MapGet("/", () => Json.Ok(new JsonObject { ["Service"] = "SolsaVia backend stand-in", ["Status"] = "Up" }));
        }
    }
}
