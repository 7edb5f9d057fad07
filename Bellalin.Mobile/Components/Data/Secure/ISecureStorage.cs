namespace Bellalin.Mobile.Components.Data.Secure
{
    /// <summary>
    /// The platform's secure storage (Android key store backed) of small secrets by name.
    /// </summary>
    public interface ISecureStorage
    {
        /// <summary>
        /// The named item; null when there is none.
        /// </summary>
        string Get(string key);

        void Set(string key, string value);

        /// <summary>
        /// Removes the named item; nothing happens when there is none.
        /// </summary>
        void Delete(string key);
    }
}
