/*
 * Reads and writes strings in one private shared preferences file, opened by name on each access;
 * a lock serialises the calls within one instance.
 */
using Android.Content;
using Bellalin.Mobile.Components.Droid;

namespace Bellalin.Mobile.Components.Data.KeyValue.Droid
{
    /// <summary>IKeyValueStore over the app's shared preferences file (kept in the app-data folder).</summary>
    public class SharedPreferencesStore : IKeyValueStore
    {
        public const string PreferencesName = "Bellalin.Mobile.KeyValueStore";

        /// <summary>
        /// The lock belongs to each instance, so two store instances do not exclude each other.
        /// </summary>
        private readonly object _lock = new object();

        private ISharedPreferences Preferences => AndroidApp.Context.GetSharedPreferences(PreferencesName, FileCreationMode.Private);

        public string GetString(string key, string defaultValue)
        {
            lock (_lock)
                return Preferences.GetString(key, defaultValue);
        }

        public void PutString(string key, string value)
        {
            lock (_lock)
            {
                var editor = Preferences.Edit();
                editor.PutString(key, value);
                // Commit writes synchronously and completes before the lock is released, so a
                // following GetString sees the value.
                editor.Commit();
            }
        }

        public void Remove(string key)
        {
            lock (_lock)
            {
                var editor = Preferences.Edit();
                editor.Remove(key);
                editor.Commit();
            }
        }
    }
}
