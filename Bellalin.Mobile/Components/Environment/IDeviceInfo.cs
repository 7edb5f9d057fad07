/*
 * Describes the device: its platform, OS major version and form factor.
 */
using Bellalin.Mobile.Models;

namespace Bellalin.Mobile.Components.Environment
{
    public interface IDeviceInfo
    {
        Platform Platform { get; }

        int OsMajorVersion { get; }

        DeviceIdiom DeviceIdiom { get; }
    }
}
