/*
 * The device's form factor, as reported through IDeviceInfo.
 */
namespace Bellalin.Mobile.Components.Environment
{
    public enum DeviceIdiom
    {
        Phone,
        Tablet,
        Desktop
    }
}
