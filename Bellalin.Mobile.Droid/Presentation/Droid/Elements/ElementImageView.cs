/*
 * Shows the view model's image in a single image view, handing the image data and the context to
 * the LoadImageData extension on every refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    public class ElementImageView : ElementView<ElementImageViewModel>
    {
        public ElementImageView(Context context) : base(context)
        {
        }

        public ElementImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private ImageView _image;

        /// <summary>
        /// The image view is created once; Refresh only reloads its content.
        /// </summary>
        protected override void BuildChildren()
        {
            _image = new ImageView(Context);
            AddView(_image);
        }

        protected override void Refresh()
        {
            _image.LoadImageData(ViewModel.Image, Context);
        }
    }
}
