// The backend stand-in (the insurer's servers are not here): the customer's paperless document preferences.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolsaVia.Server
{
    static class PreferencesEndpoints
    {
        /// <summary>Online policies manage their documents on their own site, not here.</summary>
        const string ManagedOnlineType = "BellalinOnlineMotorProduct";

        public static void Map(WebApplication app, Store store, Sessions sessions)
        {
            app.MapGet("/api/customer/communication-preferences", (HttpRequest req) =>
            {
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    return error ?? Json.Ok(Answer(store, user));
                }
            });

            // Every document type must be one of the customer's and be chosen (online or post).
            app.MapPut("/api/customer/communication-preferences", async (HttpRequest req) =>
            {
                var body = await Json.ReadBody(req);
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var types = DocumentTypes(user);
                    var chosen = (Json.Get(body, "PaperlessPolicyDocuments") as JsonArray)?.OfType<JsonObject>().ToList();
                    if (chosen == null || chosen.Count == 0)
                        return Json.BadRequest("PaperlessPolicyDocuments is required.");
                    foreach (var c in chosen)
                    {
                        var type = Json.Str(c, "DocumentType");
                        if (!types.Contains(type))
                            return Json.Error(400, "UnknownDocumentType", $"The customer holds no policy with {type} documents.");
                        if (Json.Bool(c, "IsPaperless") == null)
                            return Json.Error(400, "PreferenceNotChosen", $"Choose online or post for {type} documents.");
                    }
                    var username = Store.Username(user);
                    var saved = store.Paperless[username] as JsonObject ?? new JsonObject();
                    store.Paperless[username] = saved;
                    foreach (var c in chosen)
                        saved[Json.Str(c, "DocumentType")] = Json.Bool(c, "IsPaperless").Value;
                    store.Log($"paperless preferences of {username}: " +
                        string.Join(", ", saved.Select(p => p.Key + "=" + ((bool)p.Value ? "online" : "post"))));
                    return Json.Ok(Answer(store, user));
                }
            });
        }

        /// <summary>One preference per product type of the customer's policies, in the order the policies are held.</summary>
        static JsonObject Answer(Store store, JsonObject user)
        {
            var saved = store.Paperless[Store.Username(user)] as JsonObject;
            var list = DocumentTypes(user).Select(t => (JsonNode)new JsonObject
            {
                ["DocumentType"] = t,
                ["IsPaperless"] = saved?[t]?.DeepClone(),
            });
            return new JsonObject { ["PaperlessPolicyDocuments"] = new JsonArray(list.ToArray()) };
        }

        static List<string> DocumentTypes(JsonObject user) =>
            Store.Products(user).OfType<JsonObject>()
                .Where(p => Json.Str(p, "$type") != ManagedOnlineType && !Store.IsDpaLocked(user, p))
                .Select(p => Json.Str(p, "ProductType")).Where(t => !string.IsNullOrEmpty(t)).Distinct().ToList();
    }
}
