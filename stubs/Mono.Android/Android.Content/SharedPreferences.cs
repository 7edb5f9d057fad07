// Stand-in of android.content.SharedPreferences (host stand-in, plain): each named set is kept in
// memory and written to <app data>/shared_prefs/<name>.json on Commit/Apply.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/SharedPreferences", "", "Android.Content.ISharedPreferencesInvoker")]
    public interface ISharedPreferences : IJavaObject
    {
        IDictionary<string, object> All { get; }
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
        bool GetBoolean(string key, bool defValue);
        float GetFloat(string key, float defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        string GetString(string key, string defValue);
        ICollection<string> GetStringSet(string key, ICollection<string> defValues);
    }

    [Register("android/content/SharedPreferences$Editor", "", "Android.Content.ISharedPreferencesEditorInvoker")]
    public interface ISharedPreferencesEditor : IJavaObject
    {
        void Apply();
        ISharedPreferencesEditor Clear();
        bool Commit();
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);
        ISharedPreferencesEditor Remove(string key);
    }

    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
        readonly string path;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        SharedPreferences(string path)
        {
            this.path = path;
            if (!File.Exists(path))
                return;
            using (var document = JsonDocument.Parse(File.ReadAllText(path)))
                foreach (var property in document.RootElement.EnumerateObject())
                {
                    var type = property.Value.GetProperty("type").GetString();
                    var value = property.Value.GetProperty("value");
                    values[property.Name] = type switch
                    {
                        "string" => value.GetString(),
                        "int" => value.GetInt32(),
                        "long" => value.GetInt64(),
                        "float" => value.GetSingle(),
                        "boolean" => value.GetBoolean(),
                        "set" => (object)value.EnumerateArray().Select(v => v.GetString()).ToList(),
                        _ => null,
                    };
                }
        }

        internal static ISharedPreferences Open(string name)
        {
            var path = Path.Combine(Android.App.ActivityThread.Folder("shared_prefs").AbsolutePath, (name ?? "default") + ".json");
            lock (open)
            {
                if (!open.TryGetValue(path, out var preferences))
                    open[path] = preferences = new SharedPreferences(path);
                return preferences;
            }
        }

        public IDictionary<string, object> All
        {
            get
            {
                lock (values)
                    return new Dictionary<string, object>(values);
            }
        }

        public bool Contains(string key)
        {
            lock (values)
                return values.ContainsKey(key);
        }

        T Get<T>(string key, T defValue)
        {
            // A stored value of another type gives defValue here, for example GetLong on a key
            // stored as an int, where Android throws ClassCastException.
            lock (values)
                return values.TryGetValue(key, out var value) && value is T typed ? typed : defValue;
        }

        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public float GetFloat(string key, float defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);
        public string GetString(string key, string defValue) => Get(key, defValue);
        public ICollection<string> GetStringSet(string key, ICollection<string> defValues) => Get<List<string>>(key, null)?.ToList() ?? defValues;

        public ISharedPreferencesEditor Edit() => new Editor(this);

        void Write()
        {
            string json;
            lock (values)
            {
                var buffer = new MemoryStream();
                using (var writer = new Utf8JsonWriter(buffer, new JsonWriterOptions { Indented = true }))
                {
                    writer.WriteStartObject();
                    foreach (var pair in values)
                    {
                        writer.WriteStartObject(pair.Key);
                        switch (pair.Value)
                        {
                            case string s: writer.WriteString("type", "string"); writer.WriteString("value", s); break;
                            case int i: writer.WriteString("type", "int"); writer.WriteNumber("value", i); break;
                            case long l: writer.WriteString("type", "long"); writer.WriteNumber("value", l); break;
                            case float f: writer.WriteString("type", "float"); writer.WriteNumber("value", f); break;
                            case bool b: writer.WriteString("type", "boolean"); writer.WriteBoolean("value", b); break;
                            case List<string> set:
                                writer.WriteString("type", "set");
                                writer.WriteStartArray("value");
                                foreach (var item in set)
                                    writer.WriteStringValue(item);
                                writer.WriteEndArray();
                                break;
                        }
                        writer.WriteEndObject();
                    }
                    writer.WriteEndObject();
                }
                json = System.Text.Encoding.UTF8.GetString(buffer.ToArray());
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, json);
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences owner;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            readonly HashSet<string> removed = new HashSet<string>();
            bool clear;

            public Editor(SharedPreferences owner)
            {
                this.owner = owner;
            }

            ISharedPreferencesEditor Put(string key, object value)
            {
                if (value == null)
                    return Remove(key);
                changes[key] = value;
                removed.Remove(key);
                return this;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values) => Put(key, values?.ToList());

            public ISharedPreferencesEditor Remove(string key)
            {
                changes.Remove(key);
                removed.Add(key);
                return this;
            }

            public ISharedPreferencesEditor Clear()
            {
                clear = true;
                return this;
            }

            public bool Commit()
            {
                lock (owner.values)
                {
                    if (clear)
                        owner.values.Clear();
                    foreach (var key in removed)
                        owner.values.Remove(key);
                    foreach (var pair in changes)
                        owner.values[pair.Key] = pair.Value;
                }
                owner.Write();
                // Always true in this stub, since a failed write throws instead; Android's Commit
                // returns false when writing to storage fails.
                return true;
            }

            /// <summary>
            /// Here Apply writes the file synchronously before returning, whereas Android's Apply
            /// updates memory at once and writes to disk in the background.
            /// </summary>
            public void Apply() => Commit();
        }
    }
}
