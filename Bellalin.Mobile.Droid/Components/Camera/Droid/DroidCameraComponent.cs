/*
 * Captures one photo through MediaPicker and returns its bytes, or null when MediaPicker returns
 * no photo; ConfigureAwait(false) lets the copy continue off the caller's context.
 */
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Bellalin.Mobile.Components.Camera.Droid
{
    /// <summary>Takes a picture with the device's camera app (Essentials' MediaPicker).</summary>
    public class DroidCameraComponent : ICameraComponent
    {
        public async Task<byte[]> TakePhoto(string title)
        {
            var photo = await MediaPicker.CapturePhotoAsync(new MediaPickerOptions { Title = title }).ConfigureAwait(false);
            if (photo == null)
            {
                return null;
            }

            using (var stream = await photo.OpenReadAsync().ConfigureAwait(false))
            using (var bytes = new MemoryStream())
            {
                // The file is copied whole into memory, so the array holds the full image.
                await stream.CopyToAsync(bytes).ConfigureAwait(false);
                return bytes.ToArray();
            }
        }
    }
}
