// Stand-in of the app-resource side of Android (host stand-in, plain): the app's Resource class
// (ids by name and back) and its resource XML files (layouts, menus, values) embedded in the app
// assembly under the logical names Resources/layout/<name>.xml, Resources/menu/<name>.xml and
// Resources/values/*.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Util
{
    /// <summary>Resource lookup for the stand-in (not an Android API). The app assembly is the
    /// loaded assembly carrying <c>[assembly: ResourceDesigner(..., IsApplication = true)]</c>,
    /// or the one given to <see cref="Initialize"/>.</summary>
    public static class ResourceLookup
    {
        static readonly object sync = new object();
        static Assembly appAssembly;
        static Type resourceClass;
        // kind ("id", "layout", "string", ...) -> name -> value
        static Dictionary<string, Dictionary<string, int>> byName;
        static Dictionary<int, (string kind, string name)> byValue;
        static Dictionary<string, Dictionary<string, string>> values; // kind -> name -> raw text
        static readonly Dictionary<string, XDocument> documents = new Dictionary<string, XDocument>();
        static int nextGeneratedId = 0x7f7f0000;

        static readonly Dictionary<string, string> kindOfClass = new Dictionary<string, string>
        {
            ["Id"] = "id", ["Layout"] = "layout", ["String"] = "string", ["Color"] = "color", ["Dimension"] = "dimen",
            ["Menu"] = "menu", ["Drawable"] = "drawable", ["Style"] = "style", ["Attribute"] = "attr", ["Boolean"] = "bool",
            ["Integer"] = "integer", ["Animation"] = "anim", ["Animator"] = "animator", ["Mipmap"] = "mipmap", ["Font"] = "font",
            ["Raw"] = "raw", ["Xml"] = "xml", ["Array"] = "array", ["Plurals"] = "plurals", ["Interpolator"] = "interpolator",
            ["Transition"] = "transition", ["Navigation"] = "navigation",
        };

        /// <summary>Uses this assembly as the app (its ResourceDesigner attribute names the
        /// Resource class; without one, the type "&lt;AssemblyName&gt;.Resource").</summary>
        public static void Initialize(Assembly app)
        {
            lock (sync)
            {
                appAssembly = app;
                resourceClass = null;
                byName = null;
                byValue = null;
                values = null;
                documents.Clear();
            }
        }

        /// <summary>The app assembly (null when none is loaded yet).</summary>
        public static Assembly AppAssembly
        {
            get
            {
                lock (sync)
                {
                    if (appAssembly == null)
                        appAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && Designer(a)?.IsApplication == true);
                    return appAssembly;
                }
            }
        }

        static ResourceDesignerAttribute Designer(Assembly assembly)
        {
            try
            {
                return assembly.GetCustomAttribute<ResourceDesignerAttribute>();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>The app's Resource class.</summary>
        public static Type ResourceClass
        {
            get
            {
                lock (sync)
                {
                    if (resourceClass == null && AppAssembly != null)
                    {
                        var name = Designer(appAssembly)?.FullName ?? appAssembly.GetName().Name + ".Resource";
                        resourceClass = appAssembly.GetType(name, false);
                    }
                    return resourceClass;
                }
            }
        }

        static void EnsureIds()
        {
            lock (sync)
            {
                if (byName != null)
                    return;
                var names = new Dictionary<string, Dictionary<string, int>>();
                var numbers = new Dictionary<int, (string, string)>();
                var resource = ResourceClass;
                if (resource != null)
                {
                    foreach (var nested in resource.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        var kind = kindOfClass.TryGetValue(nested.Name, out var k) ? k : nested.Name.ToLowerInvariant();
                        if (!names.TryGetValue(kind, out var map))
                            names[kind] = map = new Dictionary<string, int>();
                        foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                        {
                            if (field.FieldType != typeof(int))
                                continue;
                            int value;
                            try
                            {
                                value = (int)(field.IsLiteral ? field.GetRawConstantValue() : field.GetValue(null));
                            }
                            catch
                            {
                                continue;
                            }
                            map[field.Name] = value;
                            if (!numbers.ContainsKey(value) && kind != "styleable")
                                numbers[value] = (kind, field.Name);
                        }
                    }
                }
                byName = names;
                byValue = numbers;
            }
        }

        /// <summary>The value of Resource.&lt;Kind&gt;.&lt;name&gt; (kind as in XML: "id", "layout",
        /// "string", "color", "dimen", "menu", "drawable", "style"...), 0 when there is none.
        /// Names are matched exactly, then with '.' and '-' read as '_' (as aapt does).</summary>
        public static int GetIdentifier(string name, string kind)
        {
            if (string.IsNullOrEmpty(name))
                return 0;
            EnsureIds();
            lock (sync)
            {
                if (!byName.TryGetValue(kind, out var map))
                    return 0;
                if (map.TryGetValue(name, out var value))
                    return value;
                var fixedName = name.Replace('.', '_').Replace('-', '_');
                return map.TryGetValue(fixedName, out value) ? value : 0;
            }
        }

        /// <summary>The id Resource.Id.&lt;name&gt;; a name that the Resource class lacks gets a
        /// new id of its own (kept for the run), as "@+id/" creates one.</summary>
        public static int IdOf(string name)
        {
            var id = GetIdentifier(name, "id");
            if (id != 0 || string.IsNullOrEmpty(name))
                return id;
            lock (sync)
            {
                if (!byName.TryGetValue("id", out var map))
                    byName["id"] = map = new Dictionary<string, int>();
                if (map.TryGetValue(name, out id))
                    return id;
                id = nextGeneratedId++;
                map[name] = id;
                byValue[id] = ("id", name);
                return id;
            }
        }

        /// <summary>The name of a view id (Resource.Id field name), or null when the number is no
        /// known id (e.g. View.NoId).</summary>
        public static string NameOfId(int id)
        {
            if (id == 0 || id == -1)
                return null;
            EnsureIds();
            lock (sync)
                return byValue.TryGetValue(id, out var entry) && entry.kind == "id" ? entry.name : null;
        }

        /// <summary>"kind/name" of any resource number (e.g. "layout/login_view"), or null.</summary>
        public static string NameOf(int resourceId)
        {
            EnsureIds();
            lock (sync)
                return byValue.TryGetValue(resourceId, out var entry) ? entry.kind + "/" + entry.name : null;
        }

        /// <summary>Kind and name of a resource number; (null, null) when unknown.</summary>
        public static (string Kind, string Name) Describe(int resourceId)
        {
            EnsureIds();
            lock (sync)
                return byValue.TryGetValue(resourceId, out var entry) ? entry : (null, null);
        }

        /// <summary>The number a reference such as "@+id/name", "@id/name", "@string/name",
        /// "@layout/name" or "?attr/name" stands for; 0 for no reference or an unknown one.</summary>
        public static int ResolveReference(string reference)
        {
            if (string.IsNullOrEmpty(reference) || (reference[0] != '@' && reference[0] != '?'))
                return 0;
            var body = reference.Substring(1);
            if (body.StartsWith("+"))
                body = body.Substring(1);
            var slash = body.IndexOf('/');
            if (slash < 0)
                return 0;
            var kind = body.Substring(0, slash);
            var name = body.Substring(slash + 1);
            var colon = kind.IndexOf(':');
            var package = colon >= 0 ? kind.Substring(0, colon) : null;
            if (colon >= 0)
                kind = kind.Substring(colon + 1);
            if (package == "android")
                return PlatformId(kind, name);
            return kind == "id" ? IdOf(name) : GetIdentifier(name, kind);
        }

        /// <summary>android.R.&lt;kind&gt;.&lt;name&gt; (Android.Resource), e.g. ("id", "home") -> 16908332;
        /// an android id that Android.Resource lacks gets an id of its own for the run.</summary>
        public static int PlatformId(string kind, string name)
        {
            var className = kindOfClass.FirstOrDefault(pair => pair.Value == kind).Key;
            if (className != null)
            {
                var nested = typeof(Android.Resource).GetNestedType(className == "Attribute" ? "Attribute" : className);
                var fieldName = string.Concat(name.Split('_').Select(part => part.Length == 0 ? part : char.ToUpperInvariant(part[0]) + part.Substring(1)));
                var field = nested?.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
                if (field != null)
                    return (int)field.GetRawConstantValue();
            }
            return kind == "id" ? IdOf("android:" + name) : 0;
        }

        // ---------------------------------------------------------------- XML files

        /// <summary>The embedded XML file Resources/&lt;folder&gt;/&lt;name&gt;.xml of the app, or
        /// null.</summary>
        public static XDocument LoadXml(string folder, string name)
        {
            var logical = "Resources/" + folder + "/" + name + ".xml";
            lock (sync)
            {
                if (documents.TryGetValue(logical, out var cached))
                    return cached;
                var assembly = AppAssembly;
                XDocument document = null;
                if (assembly != null)
                {
                    var found = assembly.GetManifestResourceNames().FirstOrDefault(n => n == logical)
                        ?? assembly.GetManifestResourceNames().FirstOrDefault(n => string.Equals(n, logical, StringComparison.OrdinalIgnoreCase));
                    if (found != null)
                        using (var stream = assembly.GetManifestResourceStream(found))
                            document = XDocument.Load(stream, LoadOptions.SetLineInfo);
                }
                documents[logical] = document;
                return document;
            }
        }

        /// <summary>The XML of a layout or menu by its resource number (Resource.Layout.x,
        /// Resource.Menu.x): kind must match. Throws Resources.NotFoundException's stand-in
        /// (InvalidOperationException) when the number or the file is unknown.</summary>
        public static XDocument LoadXml(int resourceId, string kind)
        {
            var (foundKind, name) = Describe(resourceId);
            if (name == null || foundKind != kind)
                throw new InvalidOperationException($"Resource ID #0x{resourceId:x} is no {kind} resource of the app");
            return LoadXml(kind, name) ?? throw new InvalidOperationException($"Resources/{kind}/{name}.xml is not embedded in the app assembly");
        }

        static void EnsureValues()
        {
            lock (sync)
            {
                if (values != null)
                    return;
                var all = new Dictionary<string, Dictionary<string, string>>();
                var assembly = AppAssembly;
                if (assembly != null)
                {
                    foreach (var logical in assembly.GetManifestResourceNames().Where(n => n.StartsWith("Resources/values/", StringComparison.OrdinalIgnoreCase) && n.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)).OrderBy(n => n))
                    {
                        XDocument document;
                        using (var stream = assembly.GetManifestResourceStream(logical))
                            document = XDocument.Load(stream);
                        foreach (var element in document.Root?.Elements() ?? Enumerable.Empty<XElement>())
                        {
                            var name = (string)element.Attribute("name");
                            if (name == null)
                                continue;
                            var kind = element.Name.LocalName;
                            if (kind == "item")
                                kind = (string)element.Attribute("type") ?? "item";
                            if (kind == "string-array" || kind == "integer-array")
                                kind = "array";
                            if (!all.TryGetValue(kind, out var map))
                                all[kind] = map = new Dictionary<string, string>();
                            map[name] = kind == "array" || kind == "plurals"
                                ? string.Join("\n", element.Elements().Select(e => e.Value))
                                : InnerText(element);
                        }
                    }
                }
                values = all;
            }
        }

        static string InnerText(XElement element) =>
            element.HasElements ? string.Concat(element.Nodes().Select(n => n is XElement e ? e.Value : n.ToString())) : element.Value;

        /// <summary>The raw text of values/ entry &lt;kind name="name"&gt; (kind "string",
        /// "color", "dimen", "bool", "integer"...), null when absent.</summary>
        public static string GetValue(string kind, string name)
        {
            EnsureValues();
            lock (sync)
                return values.TryGetValue(kind, out var map) && map.TryGetValue(name, out var value) ? value : null;
        }

        static string ValueOf(int resourceId, string kind)
        {
            var (foundKind, name) = Describe(resourceId);
            if (name == null)
                throw new InvalidOperationException($"Resource ID #0x{resourceId:x} is unknown");
            if (foundKind != kind)
                throw new InvalidOperationException($"Resource ID #0x{resourceId:x} is {foundKind}/{name}, not a {kind}");
            return GetValue(kind, name) ?? throw new InvalidOperationException($"{kind}/{name} has no value in Resources/values");
        }

        /// <summary>The text of @string/name (Android escapes removed).</summary>
        public static string GetString(string name)
        {
            var raw = GetValue("string", name);
            return raw == null ? null : ResolveText(Unescape(raw.Trim()));
        }

        public static string GetString(int resourceId) => ResolveText(Unescape(ValueOf(resourceId, "string").Trim()));

        /// <summary>A text attribute's value: "@string/x" (or "@android:string/x") resolved,
        /// a literal as it is.</summary>
        public static string ResolveText(string value)
        {
            if (value == null)
                return null;
            if (value.StartsWith("@string/"))
                return GetString(value.Substring("@string/".Length)) ?? value;
            // A platform string reference gives its bare resource name here (for
            // "@android:string/ok" the text "ok"), unlike Android, which resolves it to the
            // platform's text for the current locale.
            if (value.StartsWith("@android:string/"))
                return value.Substring("@android:string/".Length);
            if (value.StartsWith("\\@") || value.StartsWith("\\?"))
                return value.Substring(1);
            return value;
        }

        static string Unescape(string text)
        {
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
                text = text.Substring(1, text.Length - 2);
            if (text.IndexOf('\\') < 0)
                return text;
            var result = new System.Text.StringBuilder();
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (c == '\\' && i + 1 < text.Length)
                {
                    var next = text[++i];
                    result.Append(next == 'n' ? '\n' : next == 't' ? '\t' : next);
                }
                else
                    result.Append(c);
            }
            return result.ToString();
        }

        /// <summary>The colour @color/name as an ARGB int.</summary>
        public static int GetColor(string name)
        {
            var raw = GetValue("color", name) ?? throw new InvalidOperationException($"color/{name} has no value in Resources/values");
            return ParseColor(raw.Trim());
        }

        public static int GetColor(int resourceId) => ParseColor(ValueOf(resourceId, "color").Trim());

        /// <summary>"#RGB", "#ARGB", "#RRGGBB", "#AARRGGBB", "@color/x", "@android:color/white"...
        /// as an ARGB int.</summary>
        public static int ParseColor(string value)
        {
            if (value.StartsWith("@color/"))
                return GetColor(value.Substring("@color/".Length));
            if (value.StartsWith("@android:color/"))
                switch (value.Substring("@android:color/".Length))
                {
                    case "white": return unchecked((int)0xffffffff);
                    case "black": return unchecked((int)0xff000000);
                    case "transparent": return 0;
                    // This stub knows only white, black and transparent; any other platform
                    // colour, such as darker_gray or a holo colour, gives opaque grey here, unlike
                    // Android, which returns that colour's own defined value.
                    default: return unchecked((int)0xff808080);
                }
            if (!value.StartsWith("#"))
                throw new FormatException("Unknown color " + value);
            var hex = value.Substring(1);
            if (hex.Length == 3 || hex.Length == 4)
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            var number = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (hex.Length == 6)
                number |= 0xff000000;
            return unchecked((int)number);
        }

        /// <summary>The dimension @dimen/name in pixels (density 1: 1dp = 1sp = 1px).</summary>
        public static float GetDimension(string name)
        {
            var raw = GetValue("dimen", name) ?? throw new InvalidOperationException($"dimen/{name} has no value in Resources/values");
            return ParseDimension(raw.Trim());
        }

        public static float GetDimension(int resourceId) => ParseDimension(ValueOf(resourceId, "dimen").Trim());

        /// <summary>"16dp", "12sp", "3px", "1.5dip", "@dimen/x" as pixels (density 1).</summary>
        public static float ParseDimension(string value)
        {
            if (value.StartsWith("@dimen/"))
                return GetDimension(value.Substring("@dimen/".Length));
            var number = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-' || c == '+').ToArray());
            var unit = value.Substring(number.Length).Trim();
            var result = float.Parse(number, CultureInfo.InvariantCulture);
            switch (unit)
            {
                case "pt": return result * 160f / 72f;
                case "in": return result * 160f;
                case "mm": return result * 160f / 25.4f;
                default: return result;
            }
        }

        /// <summary>The integer @integer/name.</summary>
        public static int GetInteger(int resourceId) => int.Parse(ValueOf(resourceId, "integer").Trim(), CultureInfo.InvariantCulture);

        /// <summary>The boolean @bool/name.</summary>
        public static bool GetBoolean(int resourceId) => bool.Parse(ValueOf(resourceId, "bool").Trim());

        /// <summary>The items of @array/name (string-array).</summary>
        public static string[] GetStringArray(int resourceId) =>
            ValueOf(resourceId, "array").Split('\n').Select(s => ResolveText(Unescape(s.Trim()))).ToArray();
    }
}
