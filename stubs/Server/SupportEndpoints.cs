// The backend stand-in (the insurer's servers are not here): the support line of a policy.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SolsaVia.Server
{
    static class SupportEndpoints
    {
        public static void Map(WebApplication app, Store store, Sessions sessions)
        {
            // The policy's own line, else its pension provider's, else its product type's.
            app.MapGet("/api/products/{number}/support", (HttpRequest req, string number) =>
            {
                lock (store.Gate)
                {
                    var (_, user, error) = sessions.Authenticate(req);
                    if (error != null)
                        return error;
                    var product = Store.FindProduct(user, number);
                    if (product == null)
                        return Json.Error(404, "ProductNotFound", $"The customer holds no policy {number}.");
                    var line = store.Support["Policies"]?[number]
                        ?? store.Support["Providers"]?[Json.Str(product, "PensionProvider") ?? ""]
                        ?? store.Support["ProductTypes"]?[Json.Str(product, "ProductType") ?? ""];
                    return line == null
                        ? Json.Error(404, "NoSupportLine", $"No support line is known for policy {number}.")
                        : Json.Ok(line.DeepClone());
                }
            });
        }
    }
}
