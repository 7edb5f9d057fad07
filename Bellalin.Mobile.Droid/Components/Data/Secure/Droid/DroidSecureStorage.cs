/*
 * Keeps string pairs as one JSON object in a single file under the app's no-backup folder. Every
 * call reads the whole file, and Set and Delete write the whole map back. All three calls hold the
 * same lock, so calls through one instance never interleave their read-modify-write steps.
 */
using System.Collections.Generic;
using System.IO;
using Bellalin.Mobile.Components.Droid;
using Newtonsoft.Json;

namespace Bellalin.Mobile.Components.Data.Secure.Droid
{
    /// <summary>
    /// ISecureStorage kept in a file of the app's no-backup folder (the key store's stand-in: the
    /// values are not encrypted here). Get and Set serve the platform's own callers.
    /// </summary>
    public class DroidSecureStorage : ISecureStorage
    {
        private const string FileName = "secure-storage.json";
        /// <summary>
        /// The lock belongs to the instance, so it only orders calls made through the same object,
        /// even though every instance uses the same file.
        /// </summary>
        private readonly object _lock = new object();

        private static string FilePath => Path.Combine(AndroidApp.Context.NoBackupFilesDir.AbsolutePath, FileName);

        public string Get(string key)
        {
            // A missing key and a key stored with a null value both come back as null.
            lock (_lock)
                return Load().TryGetValue(key, out var value) ? value : null;
        }

        public void Set(string key, string value)
        {
            lock (_lock)
            {
                var values = Load();
                values[key] = value;
                Save(values);
            }
        }

        public void Delete(string key)
        {
            lock (_lock)
            {
                var values = Load();
                // The file is rewritten only when the key was present, so deleting an absent key
                // never creates or touches the file.
                if (values.Remove(key))
                    Save(values);
            }
        }

        private static Dictionary<string, string> Load()
        {
            var path = FilePath;
            // With no file yet the store is empty, and Get answers null for every key.
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            // The fallback covers a file that deserializes to null, such as the JSON literal null.
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>();
        }

        private static void Save(Dictionary<string, string> values)
        {
            var path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(values));
        }
    }
}
