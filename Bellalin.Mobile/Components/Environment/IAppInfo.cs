/*
 * Exposes the running app's name and version as read-only strings.
 */
namespace Bellalin.Mobile.Components.Environment
{
    public interface IAppInfo
    {
        string AppName { get; }

        string AppVersion { get; }
    }
}
