using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;

namespace Bellalin.Mobile.Presentation.Droid.Icon
{
    /// <summary>
    /// A product icon inside a round badge. SetIconImage shows the app drawable with that name
    /// (the image is cleared when there is none).
    /// </summary>
    public class RoundedIconView : FrameLayout
    {
        private ImageView _image;

        public RoundedIconView(Context context) : base(context)
        {
            Initialise();
        }

        public RoundedIconView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialise();
        }

        public RoundedIconView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ImageView ImageView
        {
            get
            {
                Initialise();
                return _image;
            }
        }

        /// <summary>
        /// The name last given to SetIconImage.
        /// </summary>
        public string IconName { get; private set; }

        /// <summary>
        /// The drawable resource shown, 0 when the name matched none.
        /// </summary>
        public int IconResource { get; private set; }

        public void SetIconImage(string imageName)
        {
            Initialise();
            IconName = imageName;
            IconResource = Resources.GetDrawableIdByName(Context, imageName);
            if (IconResource != 0)
            {
                _image.SetImageResource(IconResource);
            }
            else
            {
                _image.SetImageDrawable(null);
            }
        }

        private void Initialise()
        {
            if (_image != null)
            {
                return;
            }

            _image = new ImageView(Context);
            AddView(_image);
        }
    }
}
