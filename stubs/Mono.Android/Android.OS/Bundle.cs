// Stand-in of android.os.Bundle and IParcelable (host stand-in, plain): a map of keys to values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Parcelable", "", "Android.OS.IParcelableInvoker")]
    public interface IParcelable : IJavaObject
    {
    }

    [Register("android/os/BaseBundle", DoNotGenerateAcw = true)]
    public class BaseBundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public BaseBundle()
        {
        }

        protected BaseBundle(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public int Size() => Values.Count;

        public bool IsEmpty => Values.Count == 0;

        public bool ContainsKey(string key) => key != null && Values.ContainsKey(key);

        public void Remove(string key)
        {
            if (key != null)
                Values.Remove(key);
        }

        public void Clear() => Values.Clear();

        public ICollection<string> KeySet() => Values.Keys.ToList();

        /// <summary>The value as a Java object: a Bundle or Parcelable as it is, anything else
        /// wrapped (its ToString is the Java text of the value).</summary>
        public Java.Lang.Object Get(string key)
        {
            if (key == null || !Values.TryGetValue(key, out var value) || value == null)
                return null;
            // Mono.Android returns a boxed primitive or string as its Java type (Java.Lang.Integer
            // for an int). Here such a value comes back as a BoxedValue, so casts to those types
            // fail.
            return value as Java.Lang.Object ?? new BoxedValue(value);
        }

        /// <summary>The stored value as managed code put it (a string, an int, a Bundle...).</summary>
        public object GetValue(string key) => key != null && Values.TryGetValue(key, out var value) ? value : null;

        T Typed<T>(string key, T defaultValue)
        {
            if (key != null && Values.TryGetValue(key, out var value) && value is T typed)
                return typed;
            return defaultValue;
        }

        /// <summary>
        /// Android bundles accept a null key; here a put with a null key throws
        /// ArgumentNullException from the Dictionary.
        /// </summary>
        public void PutString(string key, string value) => Values[key] = value;
        public string GetString(string key) => Typed<string>(key, null);
        public string GetString(string key, string defaultValue) => Typed(key, defaultValue);

        public void PutInt(string key, int value) => Values[key] = value;
        public int GetInt(string key) => Typed(key, 0);
        public int GetInt(string key, int defaultValue) => Typed(key, defaultValue);

        public void PutLong(string key, long value) => Values[key] = value;
        public long GetLong(string key) => Typed(key, 0L);
        public long GetLong(string key, long defaultValue) => Typed(key, defaultValue);

        public void PutDouble(string key, double value) => Values[key] = value;
        public double GetDouble(string key) => Typed(key, 0d);
        public double GetDouble(string key, double defaultValue) => Typed(key, defaultValue);

        public void PutBoolean(string key, bool value) => Values[key] = value;
        public bool GetBoolean(string key) => Typed(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Typed(key, defaultValue);

        public void PutStringArray(string key, string[] value) => Values[key] = value?.ToArray();
        public string[] GetStringArray(string key) => Typed<string[]>(key, null);

        public void PutIntArray(string key, int[] value) => Values[key] = value?.ToArray();
        public int[] GetIntArray(string key) => Typed<int[]>(key, null);

        public void PutAll(BaseBundle bundle)
        {
            if (bundle == null)
                return;
            foreach (var pair in bundle.Values)
                Values[pair.Key] = pair.Value;
        }

        public override string ToString() =>
            "Bundle[{" + string.Join(", ", Values.Select(p => p.Key + "=" + BoxedValue.Text(p.Value))) + "}]";
    }

    [Register("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed class Bundle : BaseBundle, IParcelable
    {
        public static readonly Bundle Empty = new Bundle();

        public Bundle()
        {
        }

        public Bundle(Bundle b)
        {
            PutAll(b);
        }

        internal Bundle(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public void PutFloat(string key, float value) => Values[key] = value;
        public float GetFloat(string key) => GetValue(key) is float f ? f : 0f;
        public float GetFloat(string key, float defaultValue) => GetValue(key) is float f ? f : defaultValue;

        public void PutChar(string key, char value) => Values[key] = value;
        public char GetChar(string key) => GetValue(key) is char c ? c : '\0';

        public void PutBundle(string key, Bundle value) => Values[key] = value;
        public Bundle GetBundle(string key) => GetValue(key) as Bundle;

        public void PutParcelable(string key, IParcelable value) => Values[key] = value;
        public IParcelable GetParcelable(string key) => GetValue(key) as IParcelable;

        public void PutSerializable(string key, Java.IO.ISerializable value) => Values[key] = value;
        public Java.IO.ISerializable GetSerializable(string key) => GetValue(key) as Java.IO.ISerializable;

        public void PutCharSequence(string key, Java.Lang.ICharSequence value) => Values[key] = value?.ToString();
        public Java.Lang.ICharSequence GetCharSequence(string key) => GetString(key) is string s ? new Java.Lang.String(s) : null;

        public void PutStringArrayList(string key, IList<string> value) => Values[key] = value == null ? null : new List<string>(value);
        public IList<string> GetStringArrayList(string key) => GetValue(key) as List<string>;

        public void PutIntegerArrayList(string key, IList<Java.Lang.Integer> value) => Values[key] = value == null ? null : new List<Java.Lang.Integer>(value);

        public Bundle DeepCopy()
        {
            var copy = new Bundle();
            foreach (var pair in Values)
                copy.Values[pair.Key] = pair.Value is Bundle b ? b.DeepCopy() : pair.Value;
            return copy;
        }
    }

    [Register("android/os/PersistableBundle", DoNotGenerateAcw = true)]
    public sealed class PersistableBundle : BaseBundle
    {
    }

    /// <summary>A Bundle value seen through Bundle.Get: a Java object whose text is the value's
    /// Java text (true/false, numbers in invariant form, arrays as [a, b]).</summary>
    sealed class BoxedValue : Java.Lang.Object
    {
        public BoxedValue(object value)
        {
            Value = value;
        }

        public object Value { get; }

        public override string ToString() => Text(Value);

        internal static string Text(object value)
        {
            switch (value)
            {
                case null:
                    return "null";
                case bool b:
                    return b ? "true" : "false";
                case IFormattable f:
                    // Java prints a whole-valued float or double with a trailing .0 (1.0);
                    // invariant formatting here gives 1.
                    return f.ToString(null, CultureInfo.InvariantCulture);
                case string s:
                    return s;
                case System.Collections.IEnumerable e:
                    // Java's toString of an array gives its type and identity hash, not its items;
                    // this lists the items.
                    return "[" + string.Join(", ", e.Cast<object>().Select(Text)) + "]";
                default:
                    return value.ToString();
            }
        }
    }
}
