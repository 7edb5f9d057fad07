using System.Threading.Tasks;

namespace Bellalin.Mobile.Components.Camera
{
    /// <summary>
    /// The device's camera: TakePhoto opens it (titled title) and gives the picture taken, or null
    /// when the camera was closed without one. It throws UnauthorizedAccessException when the app
    /// may not use the camera.
    /// </summary>
    public interface ICameraComponent
    {
        Task<byte[]> TakePhoto(string title);
    }
}
