namespace Bellalin.Mobile.Application.Support.Diagnostics.Session
{
    public interface ISessionMetaDataTracker
    {
        void AddMetaDataToSession(string key, string value);
    }
}
