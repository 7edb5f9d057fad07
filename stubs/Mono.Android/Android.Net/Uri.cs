// Stand-in of android.net.Uri (host stand-in, plain): parses the text the way android.net.Uri does
// for hierarchical URIs (scheme, authority, path, query, fragment) and opaque ones (tel:, package:).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Net
{
    [Register("android/net/Uri", DoNotGenerateAcw = true)]
    public sealed class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly string text;

        Uri(string text)
        {
            // A null string throws ArgumentNullException here, while android.net.Uri.parse throws
            // NullPointerException.
            this.text = text ?? throw new ArgumentNullException("uriString");
            var rest = text;
            var hash = rest.IndexOf('#');
            if (hash >= 0)
            {
                Fragment = Uri.Decode(rest.Substring(hash + 1));
                EncodedFragment = rest.Substring(hash + 1);
                rest = rest.Substring(0, hash);
            }
            var colon = rest.IndexOf(':');
            var firstSeparator = rest.IndexOfAny(new[] { '/', '?', '#' });
            if (colon > 0 && (firstSeparator < 0 || colon < firstSeparator))
            {
                Scheme = rest.Substring(0, colon);
                rest = rest.Substring(colon + 1);
            }
            SchemeSpecificPart = Decode(rest);
            IsOpaque = Scheme != null && !rest.StartsWith("/");
            if (IsOpaque)
                return;
            var question = rest.IndexOf('?');
            if (question >= 0)
            {
                EncodedQuery = rest.Substring(question + 1);
                Query = Decode(EncodedQuery);
                rest = rest.Substring(0, question);
            }
            if (rest.StartsWith("//"))
            {
                var slash = rest.IndexOf('/', 2);
                EncodedAuthority = slash < 0 ? rest.Substring(2) : rest.Substring(2, slash - 2);
                Authority = Decode(EncodedAuthority);
                rest = slash < 0 ? string.Empty : rest.Substring(slash);
                var hostPart = EncodedAuthority;
                var at = hostPart.LastIndexOf('@');
                if (at >= 0)
                {
                    UserInfo = Decode(hostPart.Substring(0, at));
                    hostPart = hostPart.Substring(at + 1);
                }
                var portColon = hostPart.LastIndexOf(':');
                if (portColon >= 0 && !hostPart.EndsWith("]") && int.TryParse(hostPart.Substring(portColon + 1), out var port))
                {
                    Port = port;
                    hostPart = hostPart.Substring(0, portColon);
                }
                Host = hostPart.Length == 0 ? null : Decode(hostPart);
            }
            EncodedPath = rest;
            Path = EncodedPath == null ? null : Decode(EncodedPath);
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public static Uri FromParts(string scheme, string ssp, string fragment) =>
            new Uri(scheme + ":" + Encode(ssp) + (fragment == null ? string.Empty : "#" + Encode(fragment)));

        /// <summary>
        /// Android's withAppendedPath adds the segment to the path as already encoded text. This
        /// stub percent-encodes it, so a '/' becomes %2F, and appends it to the end of the whole
        /// text, after any query or fragment.
        /// </summary>
        public static Uri WithAppendedPath(Uri baseUri, string pathSegment) =>
            new Uri(baseUri.text.TrimEnd('/') + "/" + Encode(pathSegment));

        public static readonly Uri Empty = new Uri(string.Empty);

        public string Scheme { get; }
        public string SchemeSpecificPart { get; }
        public string Authority { get; }
        public string EncodedAuthority { get; }
        public string UserInfo { get; }
        public string Host { get; }
        public int Port { get; } = -1;
        public string Path { get; }
        public string EncodedPath { get; }
        public string Query { get; }
        public string EncodedQuery { get; }
        public string Fragment { get; }
        public string EncodedFragment { get; }
        public bool IsOpaque { get; }
        public bool IsHierarchical => !IsOpaque;
        public bool IsAbsolute => Scheme != null;
        public bool IsRelative => Scheme == null;

        public IList<string> PathSegments =>
            Path == null ? new List<string>() : Path.Split('/').Where(s => s.Length > 0).ToList();

        public string LastPathSegment => PathSegments.LastOrDefault();

        IEnumerable<(string key, string value)> QueryPairs() =>
            EncodedQuery == null
                ? Enumerable.Empty<(string, string)>()
                : EncodedQuery.Split('&').Where(p => p.Length > 0).Select(p =>
                {
                    var eq = p.IndexOf('=');
                    return eq < 0 ? (Decode(p), string.Empty) : (Decode(p.Substring(0, eq)), Decode(p.Substring(eq + 1).Replace('+', ' ')));
                });

        /// <summary>
        /// Android throws UnsupportedOperationException for an opaque URI and NullPointerException
        /// for a null key; here both cases give null.
        /// </summary>
        public string GetQueryParameter(string key) => QueryPairs().Where(p => p.key == key).Select(p => p.value).FirstOrDefault();

        public IList<string> GetQueryParameters(string key) => QueryPairs().Where(p => p.key == key).Select(p => p.value).ToList();

        public ICollection<string> QueryParameterNames => QueryPairs().Select(p => p.key).Distinct().ToList();

        public bool GetBooleanQueryParameter(string key, bool defaultValue)
        {
            var value = GetQueryParameter(key);
            if (value == null)
                return defaultValue;
            value = value.ToLowerInvariant();
            return value != "false" && value != "0";
        }

        /// <summary>
        /// Android's decode turns a malformed escape into U+FFFD; System.Uri.UnescapeDataString
        /// leaves it as written.
        /// </summary>
        public static string Decode(string s) => s == null ? null : System.Uri.UnescapeDataString(s);

        /// <summary>
        /// Android's encode leaves the characters !'()* unescaped; System.Uri.EscapeDataString
        /// escapes them.
        /// </summary>
        public static string Encode(string s) => s == null ? null : System.Uri.EscapeDataString(s);

        public override string ToString() => text;

        public override bool Equals(object obj) => obj is Uri other && other.text == text;

        public override int GetHashCode() => text.GetHashCode();

        public Builder BuildUpon() => new Builder(this);

        public sealed class Builder : Java.Lang.Object
        {
            string scheme, authority, path, query, fragment;

            public Builder()
            {
            }

            internal Builder(Uri uri)
            {
                scheme = uri.Scheme;
                authority = uri.EncodedAuthority;
                path = uri.EncodedPath;
                query = uri.EncodedQuery;
                fragment = uri.EncodedFragment;
            }

            public Builder Scheme(string value) { scheme = value; return this; }
            public Builder Authority(string value) { authority = Encode(value); return this; }
            public Builder EncodedAuthority(string value) { authority = value; return this; }
            public Builder Path(string value) { path = value == null ? null : string.Join("/", value.Split('/').Select(Encode)); return this; }
            public Builder EncodedPath(string value) { path = value; return this; }
            public Builder AppendPath(string segment)
            {
                path = (path ?? string.Empty).TrimEnd('/') + "/" + Encode(segment);
                return this;
            }
            public Builder AppendEncodedPath(string segment)
            {
                path = (path ?? string.Empty).TrimEnd('/') + "/" + segment.TrimStart('/');
                return this;
            }
            public Builder AppendQueryParameter(string key, string value)
            {
                // Android joins these with Java string concatenation, so a null value gives
                // key=null; here Encode(null) adds nothing, giving key=.
                var pair = Encode(key) + "=" + Encode(value);
                query = string.IsNullOrEmpty(query) ? pair : query + "&" + pair;
                return this;
            }
            public Builder ClearQuery() { query = null; return this; }
            public Builder Fragment(string value) { fragment = Encode(value); return this; }

            public Uri Build()
            {
                var text = string.Empty;
                if (scheme != null)
                    text += scheme + ":";
                if (authority != null)
                    text += "//" + authority;
                if (path != null)
                    text += authority != null && !path.StartsWith("/") && path.Length > 0 ? "/" + path : path;
                if (query != null)
                    text += "?" + query;
                if (fragment != null)
                    text += "#" + fragment;
                return Parse(text);
            }
        }
    }
}
