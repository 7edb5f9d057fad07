namespace Bellalin.Mobile.Components.Data
{
    /// <summary>
    /// Small settings kept by key (Android shared preferences).
    /// </summary>
    public interface IKeyValueStore
    {
        string GetString(string key, string defaultValue);

        void PutString(string key, string value);

        void Remove(string key);
    }
}
