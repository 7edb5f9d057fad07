// The backend stand-in (the insurer's servers are not here): JSON helpers for requests, answers and data files.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace SolsaVia.Server
{
    public static class Json
    {
        /// <summary>Answers keep property names exactly as written (PascalCase, as the framework's models).</summary>
        public static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            PropertyNamingPolicy = null,
            WriteIndented = false,
            Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        static readonly JsonDocumentOptions DocumentOptions = new JsonDocumentOptions
        {
            AllowTrailingCommas = true,
            CommentHandling = JsonCommentHandling.Skip,
        };

        static readonly Regex RelativeDate = new Regex(@"^@today(?:([+-]\d+)([dmy]))?(?:T(\d{2}:\d{2}(?::\d{2})?))?$");

        public static JsonNode LoadFile(string path)
        {
            var node = JsonNode.Parse(File.ReadAllText(path), null, DocumentOptions);
            return ResolveDates(node);
        }

        /// <summary>
        /// Data files may write dates relative to the day the server starts ("@today", "@today+20d",
        /// "@today-2m", "@today-1yT08:15"); they become ISO dates here, so renewal windows and
        /// journeys stay current.
        /// </summary>
        public static JsonNode ResolveDates(JsonNode node)
        {
            switch (node)
            {
                case JsonObject o:
                    foreach (var key in o.Select(p => p.Key).ToList())
                    {
                        var child = o[key];
                        var resolved = ResolveDates(child);
                        if (!ReferenceEquals(resolved, child))
                            o[key] = resolved;
                    }
                    return o;
                case JsonArray a:
                    for (var i = 0; i < a.Count; i++)
                    {
                        var child = a[i];
                        var resolved = ResolveDates(child);
                        if (!ReferenceEquals(resolved, child))
                            a[i] = resolved;
                    }
                    return a;
                case JsonValue v when v.TryGetValue<string>(out var s) && s.StartsWith("@today", StringComparison.Ordinal):
                    var m = RelativeDate.Match(s);
                    if (!m.Success)
                        throw new FormatException("Bad relative date in data file: " + s);
                    var date = DateTime.UtcNow.Date;
                    if (m.Groups[1].Success)
                    {
                        var n = int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                        date = m.Groups[2].Value switch
                        {
                            "d" => date.AddDays(n),
                            "m" => date.AddMonths(n),
                            _ => date.AddYears(n),
                        };
                    }
                    if (m.Groups[3].Success)
                        date = date.Add(TimeSpan.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture));
                    return JsonValue.Create(Iso(date));
                default:
                    return node;
            }
        }

        public static string Iso(DateTime value) => value.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);

        public static IResult Ok(JsonNode node) => Results.Text(node?.ToJsonString(Options) ?? "null", "application/json", null, 200);

        public static IResult Ok(object value) => Results.Json(value, Options, "application/json", 200);

        public static IResult Status(int status, object value) => Results.Json(value, Options, "application/json", status);

        /// <summary>Every error answer: { "Error": code, "Message": text, ...extra }.</summary>
        public static IResult Error(int status, string code, string message, JsonObject extra = null)
        {
            var body = new JsonObject { ["Error"] = code, ["Message"] = message };
            if (extra != null)
                foreach (var p in extra.ToList())
                {
                    extra.Remove(p.Key);
                    body[p.Key] = p.Value;
                }
            return Results.Text(body.ToJsonString(Options), "application/json", null, status);
        }

        public static IResult BadRequest(string message) => Error(400, "InvalidRequest", message);

        /// <summary>Reads the request body as a JSON object; null when it is missing or not an object.</summary>
        public static async Task<JsonObject> ReadBody(HttpRequest request)
        {
            try
            {
                using var reader = new StreamReader(request.Body);
                var text = await reader.ReadToEndAsync();
                if (string.IsNullOrWhiteSpace(text))
                    return null;
                return JsonNode.Parse(text, null, DocumentOptions) as JsonObject;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>A property by name, ignoring case (clients may send camelCase).</summary>
        public static JsonNode Get(JsonObject o, string name)
        {
            if (o == null)
                return null;
            if (o.TryGetPropertyValue(name, out var exact))
                return exact;
            foreach (var p in o)
                if (string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase))
                    return p.Value;
            return null;
        }

        public static string Str(JsonObject o, string name)
        {
            var n = Get(o, name);
            if (n is JsonValue v)
            {
                if (v.TryGetValue<string>(out var s))
                    return s;
                return v.ToJsonString();
            }
            return null;
        }

        public static decimal? Dec(JsonObject o, string name)
        {
            var n = Get(o, name) as JsonValue;
            if (n == null)
                return null;
            if (n.TryGetValue<decimal>(out var d))
                return d;
            if (n.TryGetValue<int>(out var i))
                return i;
            if (n.TryGetValue<long>(out var l))
                return l;
            if (n.TryGetValue<double>(out var f))
                return (decimal)f;
            if (n.TryGetValue<string>(out var s) && decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                return d;
            return null;
        }

        public static int? Int(JsonObject o, string name)
        {
            var d = Dec(o, name);
            if (d == null || d != Math.Truncate(d.Value))
                return null;
            return (int)d.Value;
        }

        public static bool? Bool(JsonObject o, string name)
        {
            var n = Get(o, name) as JsonValue;
            if (n == null)
                return null;
            if (n.TryGetValue<bool>(out var b))
                return b;
            if (n.TryGetValue<string>(out var s) && bool.TryParse(s, out b))
                return b;
            return null;
        }

        public static DateTime? Date(JsonObject o, string name)
        {
            var s = Str(o, name);
            if (string.IsNullOrWhiteSpace(s))
                return null;
            var formats = new[] { "yyyy-MM-dd", "yyyy-MM-dd'T'HH:mm:ss", "yyyy-MM-dd'T'HH:mm:ss'Z'", "yyyy-MM-dd'T'HH:mm:ss.FFFFFFF", "yyyy-MM-dd'T'HH:mm:ss.FFFFFFF'Z'", "yyyy-MM-dd'T'HH:mm:ssK", "dd/MM/yyyy" };
            if (DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var d))
                return d;
            return null;
        }

        public static string NodeStr(JsonNode node, string name) => node is JsonObject o ? Str(o, name) : null;
    }
}
