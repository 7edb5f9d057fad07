using System.IO;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Widget;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Extensions
{
    /// <summary>
    /// Shows an ImageData in an ImageView: built-in images are drawable resources looked up by
    /// name (file extension and path dropped, '-' and ' ' as '_'); remote images are only
    /// remembered (nothing is downloaded or drawn here).
    /// </summary>
    public static class ImageViewExtensions
    {
        private static readonly ConditionalWeakTable<ImageView, ImageData> Images = new ConditionalWeakTable<ImageView, ImageData>();

        public static ImageData GetImageData(this ImageView imageView)
        {
            return imageView != null && Images.TryGetValue(imageView, out var data) ? data : null;
        }

        /// <summary>
        /// As LoadImageData(imageData, context); with hideWhenMissing the image view is hidden when
        /// there is no image data and shown when there is.
        /// </summary>
        public static void LoadImageData(this ImageView imageView, ImageData imageData, Context context, bool hideWhenMissing)
        {
            if (imageView == null)
            {
                return;
            }

            imageView.LoadImageData(imageData, context);
            if (hideWhenMissing)
            {
                imageView.Visibility = imageData == null || string.IsNullOrEmpty(imageData.ImageLocation)
                    ? Android.Views.ViewStates.Gone
                    : Android.Views.ViewStates.Visible;
            }
        }

        /// <summary>
        /// Shows the image at a URL: the address is kept on the view (nothing is downloaded here).
        /// </summary>
        public static void LoadImage(this ImageView imageView, string url)
        {
            imageView?.SetImageURI(string.IsNullOrEmpty(url) ? null : Android.Net.Uri.Parse(url));
        }

        public static void LoadImageData(this ImageView imageView, ImageData imageData, Context context)
        {
            if (imageView == null)
            {
                return;
            }

            Images.Remove(imageView);
            if (imageData == null || string.IsNullOrEmpty(imageData.ImageLocation))
            {
                return;
            }

            Images.Add(imageView, imageData);

            if (IsRemote(imageData.ImageSource))
            {
                return;
            }

            var resources = (context ?? imageView.Context)?.Resources;
            var packageName = (context ?? imageView.Context)?.PackageName;
            if (resources == null)
            {
                return;
            }

            var id = resources.GetIdentifier(DrawableName(imageData.ImageLocation), "drawable", packageName);
            if (id != 0)
            {
                imageView.SetImageResource(id);
            }
        }

        public static string DrawableName(string location)
        {
            var name = Path.GetFileNameWithoutExtension(location.Replace('\\', '/'));
            return name.Replace('-', '_').Replace(' ', '_').ToLowerInvariant();
        }

        private static bool IsRemote(ImageSource source)
        {
            return source == ImageSource.Remote || source == ImageSource.RemoteUrl || source == ImageSource.AbsoluteUrl || source == ImageSource.Uri;
        }
    }
}
