// Stand-in of android.content.res.Resources, Configuration, ColorStateList and TypedArray (host
// stand-in, plain): values come from the app's resource files through Android.Util.ResourceLookup;
// the emulated screen has density 1 (1dp = 1px), 1080 x 1920 pixels.
using System;
using System.Globalization;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    [Register("android/content/res/Resources", DoNotGenerateAcw = true)]
    public class Resources : Java.Lang.Object
    {
        static Resources app;
        // android.R.color.white / black / transparent
        const int AndroidColorWhite = global::Android.Resource.Color.White, AndroidColorBlack = global::Android.Resource.Color.Black, AndroidColorTransparent = global::Android.Resource.Color.Transparent;

        /// <summary>The app's resources (every context shares them).</summary>
        public static Resources App => app ?? (app = new Resources());

        /// <summary>The system's resources (android.R values; only the few the stand-in knows).</summary>
        public static Resources System => App;

        readonly Configuration configuration = new Configuration();
        readonly DisplayMetrics metrics = NewMetrics();

        static DisplayMetrics NewMetrics()
        {
            var metrics = new DisplayMetrics();
            metrics.SetToDefaults();
            return metrics;
        }

        protected Resources()
        {
        }

        public virtual Configuration Configuration => configuration;

        public virtual DisplayMetrics DisplayMetrics => metrics;

        static NotFoundException NotFound(int id, string kind) =>
            new NotFoundException($"Resource ID #0x{id:x} ({kind}) not found ({ResourceLookup.NameOf(id) ?? "unknown"})");

        public virtual string GetString(int id)
        {
            try
            {
                return ResourceLookup.GetString(id);
            }
            catch (Exception e) when (!(e is NotFoundException))
            {
                throw NotFound(id, "string");
            }
        }

        public virtual string GetString(int id, params Java.Lang.Object[] formatArgs)
        {
            var format = GetString(id);
            return JavaFormat(format, formatArgs);
        }

        public virtual string GetText(int id) => GetString(id);

        public virtual Java.Lang.ICharSequence GetTextFormatted(int id) => new Java.Lang.String(GetString(id));

        public virtual string[] GetStringArray(int id) => ResourceLookup.GetStringArray(id);

        /// <summary>
        /// quantity is ignored: the resource is read as a plain string and formatted, whereas
        /// Android picks the plural form that matches quantity.
        /// </summary>
        public virtual string GetQuantityString(int id, int quantity, params Java.Lang.Object[] formatArgs) => GetString(id, formatArgs);

        public virtual float GetDimension(int id)
        {
            try
            {
                return ResourceLookup.GetDimension(id);
            }
            catch (Exception e) when (!(e is NotFoundException))
            {
                throw NotFound(id, "dimen");
            }
        }

        /// <summary>
        /// Negative values differ from Android here: adding 0.5 and truncating turns -2.7 into -2,
        /// whereas Android subtracts 0.5 for negative values and gives -3. Positive values and the
        /// 0, 1 or -1 fallback for small values match.
        /// </summary>
        public virtual int GetDimensionPixelSize(int id)
        {
            var value = GetDimension(id);
            var size = (int)(value + 0.5f);
            return size != 0 ? size : value == 0 ? 0 : value > 0 ? 1 : -1;
        }

        public virtual int GetDimensionPixelOffset(int id) => (int)GetDimension(id);

        public virtual int GetInteger(int id) => ResourceLookup.GetInteger(id);

        public virtual bool GetBoolean(int id) => ResourceLookup.GetBoolean(id);

        public virtual Color GetColor(int id) => GetColor(id, null);

        public virtual Color GetColor(int id, Theme theme)
        {
            if (id == AndroidColorWhite)
                return Color.White;
            if (id == AndroidColorBlack)
                return Color.Black;
            if (id == AndroidColorTransparent)
                return Color.Transparent;
            try
            {
                return new Color(ResourceLookup.GetColor(id));
            }
            catch (Exception e) when (!(e is NotFoundException))
            {
                throw NotFound(id, "color");
            }
        }

        public virtual ColorStateList GetColorStateList(int id) => GetColorStateList(id, null);

        public virtual ColorStateList GetColorStateList(int id, Theme theme) => ColorStateList.ValueOf(GetColor(id, theme));

        public virtual Drawable GetDrawable(int id) => GetDrawable(id, null);

        public virtual Drawable GetDrawable(int id, Theme theme)
        {
            var (kind, _) = ResourceLookup.Describe(id);
            if (kind == "color")
                return new ColorDrawable(GetColor(id, theme));
            if (kind == null && id != AndroidColorWhite && id != AndroidColorBlack && id != AndroidColorTransparent)
                throw NotFound(id, "drawable");
            if (kind == null)
                return new ColorDrawable(GetColor(id, theme));
            return new ResourceDrawable(id);
        }

        /// <summary>
        /// defPackage is ignored, and any package prefix before a colon is dropped, so every name
        /// is looked up without its package.
        /// </summary>
        public virtual int GetIdentifier(string name, string defType, string defPackage)
        {
            if (name == null)
                return 0;
            var colon = name.IndexOf(':');
            if (colon >= 0)
                name = name.Substring(colon + 1);
            var slash = name.IndexOf('/');
            if (slash >= 0)
            {
                defType = name.Substring(0, slash);
                name = name.Substring(slash + 1);
            }
            return defType == null ? 0 : ResourceLookup.GetIdentifier(name, defType);
        }

        public virtual string GetResourceName(int resid) => ResourceName(resid, true, true);

        public virtual string GetResourceEntryName(int resid) => ResourceName(resid, false, false);

        public virtual string GetResourceTypeName(int resid) => ResourceLookup.Describe(resid).Kind ?? throw NotFound(resid, "any");

        /// <summary>
        /// This gives the app's package for every id, framework ids and unknown ones included.
        /// Android gives android for framework ids and throws NotFoundException for unknown ones.
        /// </summary>
        public virtual string GetResourcePackageName(int resid) => Android.App.ActivityThread.PackageName;

        string ResourceName(int resid, bool withPackage, bool withType)
        {
            var (kind, name) = ResourceLookup.Describe(resid);
            if (name == null)
                throw NotFound(resid, "any");
            return (withPackage ? Android.App.ActivityThread.PackageName + ":" : string.Empty) + (withType ? kind + "/" : string.Empty) + name;
        }

        public Theme NewTheme() => new Theme(this);

        /// <summary>Formats as java.lang.String.format does for %s, %d, %1$s, %f and %%.</summary>
        internal static string JavaFormat(string format, Java.Lang.Object[] args)
        {
            if (format == null || args == null || args.Length == 0)
                return format;
            var result = new global::System.Text.StringBuilder();
            var next = 0;
            for (var i = 0; i < format.Length; i++)
            {
                var c = format[i];
                if (c != '%' || i + 1 >= format.Length)
                {
                    result.Append(c);
                    continue;
                }
                var j = i + 1;
                if (format[j] == '%')
                {
                    result.Append('%');
                    i = j;
                    continue;
                }
                if (format[j] == 'n')
                {
                    result.Append('\n');
                    i = j;
                    continue;
                }
                var start = j;
                while (j < format.Length && (char.IsDigit(format[j]) || format[j] == '$' || format[j] == '.' || format[j] == '-' || format[j] == ','))
                    j++;
                if (j >= format.Length)
                {
                    result.Append(format, i, format.Length - i);
                    break;
                }
                var spec = format.Substring(start, j - start);
                var index = next++;
                var dollar = spec.IndexOf('$');
                if (dollar > 0)
                {
                    index = int.Parse(spec.Substring(0, dollar), CultureInfo.InvariantCulture) - 1;
                    spec = spec.Substring(dollar + 1);
                }
                var arg = index < args.Length ? args[index]?.ToString() : null;
                // Any conversion other than f and d, %x included, inserts the argument's ToString
                // as it is, unlike Java, which formats the argument by its conversion.
                var conversion = format[j];
                if ((conversion == 'f' || conversion == 'd') && double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                {
                    var dot = spec.IndexOf('.');
                    var decimals = dot >= 0 && int.TryParse(spec.Substring(dot + 1), out var d) ? d : conversion == 'f' ? 6 : 0;
                    arg = number.ToString((spec.Contains(",") ? "N" : "F") + decimals, CultureInfo.InvariantCulture);
                }
                result.Append(arg ?? "null");
                i = j;
            }
            return result.ToString();
        }

        [Register("android/content/res/Resources$Theme", DoNotGenerateAcw = true)]
        public sealed class Theme : Java.Lang.Object
        {
            internal Theme(Resources resources)
            {
                Resources = resources;
            }

            public Resources Resources { get; }

            /// <summary>
            /// The body is empty, so the style's attributes are not applied to the theme as Android
            /// would apply them.
            /// </summary>
            public void ApplyStyle(int resId, bool force)
            {
            }

            public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(Resources, null, attrs);

            /// <summary>
            /// defStyleAttr, defStyleRes and the theme are ignored. Values come only from the
            /// attributes written on the element, with none of Android's fallback to styles or the
            /// theme.
            /// </summary>
            public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray(Resources, set, attrs);
        }

        public class NotFoundException : Exception
        {
            public NotFoundException()
            {
            }

            public NotFoundException(string name) : base(name)
            {
            }
        }
    }

    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2,
    }

    [Flags]
    public enum UiMode
    {
        NightUndefined = 0x0,
        NightNo = 0x10,
        NightYes = 0x20,
        NightMask = 0x30,
        TypeNormal = 0x1,
    }

    [Register("android/content/res/Configuration", DoNotGenerateAcw = true)]
    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public UiMode UiMode { get; set; } = UiMode.NightNo | UiMode.TypeNormal;
        public float FontScale { get; set; } = 1f;
        public int ScreenWidthDp { get; set; } = 1080;
        public int ScreenHeightDp { get; set; } = 1920;
        public int DensityDpi { get; set; } = 160;
        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
    }

    [Register("android/content/res/ColorStateList", DoNotGenerateAcw = true)]
    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors)
        {
            States = states;
            Colors = colors;
            DefaultColor = colors != null && colors.Length > 0 ? colors[colors.Length - 1] : 0;
        }

        public int[][] States { get; }

        public int[] Colors { get; }

        public int DefaultColor { get; }

        public bool IsStateful => States != null && States.Length > 1;

        public static ColorStateList ValueOf(Color color) => new ColorStateList(new[] { new int[0] }, new[] { color.ToArgb() });

        /// <summary>
        /// stateSet is ignored and DefaultColor, the last color, is always returned. Android
        /// returns the color of the first spec that matches stateSet, or defaultColor when none
        /// does.
        /// </summary>
        public int GetColorForState(int[] stateSet, int defaultColor) => DefaultColor;

        /// <summary>
        /// This collapses the list to one color, DefaultColor with the new alpha, whereas Android
        /// keeps every state and applies the alpha to each color.
        /// </summary>
        public ColorStateList WithAlpha(int alpha) => ValueOf(new Color((DefaultColor & 0x00ffffff) | (alpha << 24)));

        public override string ToString() => "ColorStateList{" + new Color(DefaultColor) + "}";
    }

    /// <summary>The values of styleable attributes: each attribute id in the array is looked up by
    /// its name (Resource.Attribute field name) in the element's attributes.</summary>
    [Register("android/content/res/TypedArray", DoNotGenerateAcw = true)]
    public class TypedArray : Java.Lang.Object
    {
        readonly Resources resources;
        readonly IAttributeSet set;
        readonly int[] attrs;

        internal TypedArray(Resources resources, IAttributeSet set, int[] attrs)
        {
            this.resources = resources;
            this.set = set;
            this.attrs = attrs ?? new int[0];
        }

        public int Length() => attrs.Length;

        /// <summary>
        /// This counts every requested attribute, and GetIndex returns its argument unchanged.
        /// Android counts only the attributes that have a value, and its GetIndex maps to their
        /// positions.
        /// </summary>
        public int IndexCount => attrs.Length;

        public int GetIndex(int at) => at;

        string Raw(int index)
        {
            if (set == null || index < 0 || index >= attrs.Length)
                return null;
            var name = ResourceLookup.Describe(attrs[index]).Name;
            if (name == null)
                return null;
            var colon = name.IndexOf(':');
            if (name.StartsWith("android_"))
                name = name.Substring("android_".Length);
            else if (colon >= 0)
                name = name.Substring(colon + 1);
            return set.GetAttributeValue(null, name);
        }

        public bool HasValue(int index) => Raw(index) != null;

        public string GetString(int index)
        {
            var raw = Raw(index);
            if (raw != null && raw.StartsWith("@string/"))
                return resources.GetString(ResourceLookup.ResolveReference(raw));
            return raw;
        }

        public string GetText(int index) => GetString(index);

        public string GetNonResourceString(int index) => Raw(index);

        public bool GetBoolean(int index, bool defValue)
        {
            var raw = Raw(index);
            return raw == null ? defValue : bool.TryParse(raw, out var value) ? value : defValue;
        }

        public int GetInt(int index, int defValue)
        {
            var raw = Raw(index);
            return raw != null && int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defValue;
        }

        public int GetInteger(int index, int defValue)
        {
            var raw = Raw(index);
            if (raw != null && raw.StartsWith("@integer/"))
                return resources.GetInteger(ResourceLookup.ResolveReference(raw));
            return GetInt(index, defValue);
        }

        public float GetFloat(int index, float defValue)
        {
            var raw = Raw(index);
            return raw != null && float.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : defValue;
        }

        public float GetDimension(int index, float defValue)
        {
            var raw = Raw(index);
            if (raw == null)
                return defValue;
            if (raw.StartsWith("@"))
                return resources.GetDimension(ResourceLookup.ResolveReference(raw));
            return ResourceLookup.ParseDimension(raw);
        }

        public int GetDimensionPixelSize(int index, int defValue) => HasValue(index) ? (int)(GetDimension(index, 0) + 0.5f) : defValue;

        public int GetDimensionPixelOffset(int index, int defValue) => HasValue(index) ? (int)GetDimension(index, 0) : defValue;

        public int GetLayoutDimension(int index, int defValue)
        {
            var raw = Raw(index);
            if (raw == "match_parent" || raw == "fill_parent")
                return -1;
            if (raw == "wrap_content")
                return -2;
            return GetDimensionPixelSize(index, defValue);
        }

        public int GetColor(int index, int defValue)
        {
            var raw = Raw(index);
            if (raw == null)
                return defValue;
            if (raw.StartsWith("@"))
                return resources.GetColor(ResourceLookup.ResolveReference(raw)).ToArgb();
            return ResourceLookup.ParseColor(raw);
        }

        public ColorStateList GetColorStateList(int index) => HasValue(index) ? ColorStateList.ValueOf(new Color(GetColor(index, 0))) : null;

        public int GetResourceId(int index, int defValue)
        {
            var raw = Raw(index);
            if (raw == null || !raw.StartsWith("@"))
                return defValue;
            var id = ResourceLookup.ResolveReference(raw);
            return id == 0 ? defValue : id;
        }

        public Drawable GetDrawable(int index)
        {
            var id = GetResourceId(index, 0);
            return id == 0 ? null : resources.GetDrawable(id);
        }

        /// <summary>
        /// The body is empty: nothing goes back to a pool and the array stays usable, whereas
        /// Android throws on any call made to a recycled array.
        /// </summary>
        public void Recycle()
        {
        }
    }
}
