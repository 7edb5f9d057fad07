// The backend stand-in (the insurer's servers are not here): the login record and the A/B testing activities.
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolsaVia.Server
{
    static class InsightsEndpoints
    {
        public static void Map(WebApplication app, Store store, Sessions sessions, string dataFolder)
        {
            var abTests = (JsonObject)Json.LoadFile(Path.Combine(dataFolder, "ab-tests.json"));

            // Each login the app records after it has retrieved the customer: the device comes from the session.
            app.MapPost("/api/customer/logins", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                var platform = Json.Str(body, "Platform");
                if (string.IsNullOrWhiteSpace(platform))
                    return Json.BadRequest("Platform is required.");
                lock (store.Gate)
                {
                    var (session, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var logins = user["Logins"] as JsonArray ?? (JsonArray)(user["Logins"] = new JsonArray());
                    var previous = logins.OfType<JsonObject>().LastOrDefault();
                    var now = Json.Iso(DateTime.UtcNow);
                    logins.Add(new JsonObject { ["DeviceId"] = session.DeviceId, ["Platform"] = platform, ["AppVersion"] = Json.Str(body, "AppVersion"), ["At"] = now });
                    store.Log($"login recorded for {Store.Username(user)} ({platform}, login {logins.Count})");
                    return Json.Status(201, new JsonObject { ["LoginCount"] = logins.Count, ["PreviousLogin"] = previous?["At"]?.DeepClone(), ["Recorded"] = now });
                }
            });

            // The group an A/B activity serves at a location; the request must carry the activity's parameters.
            app.MapPost("/api/ab-testing", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                var location = Json.Str(body, "Location");
                if (string.IsNullOrWhiteSpace(location))
                    return Json.BadRequest("Location is required.");
                if (abTests[location] is not JsonObject activity)
                    return Json.Error(404, "UnknownLocation", $"No A/B activity at {location}.");
                var parameters = Json.Get(body, "Parameters") as JsonObject;
                foreach (var expected in (JsonObject)activity["Parameters"])
                    if (Json.Str(parameters, expected.Key) != expected.Value?.GetValue<string>())
                        return Json.Error(400, "ParameterMismatch", $"The activity at {location} needs {expected.Key}={expected.Value}.");
                var group = Json.Str(activity, "Group");
                store.Log($"A/B group {group} served at {location}");
                return Json.Ok(new JsonObject { ["Location"] = location, ["Group"] = group });
            });
        }
    }
}
