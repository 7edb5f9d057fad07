// Stand-in of Xamarin.Essentials.MediaPicker (host stand-in, plain): this machine has no camera. A
// capture hands back what a camera app would, a picture file in the app's cache folder: a plain
// one-pixel PNG.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;

namespace Xamarin.Essentials
{
    public static class MediaPicker
    {
        static readonly byte[] Picture = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        public static Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null)
        {
            var path = Path.Combine(ActivityThread.Folder("cache").AbsolutePath, "IMG_" + Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllBytes(path, Picture);
            return Task.FromResult(new FileResult(path, "image/png"));
        }
    }

    public class MediaPickerOptions
    {
        public string Title { get; set; }
    }

    public class FileResult
    {
        public FileResult(string fullPath, string contentType)
        {
            FullPath = fullPath;
            ContentType = contentType;
        }

        public string FullPath { get; }

        public string FileName => Path.GetFileName(FullPath);

        public string ContentType { get; }

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }
}
