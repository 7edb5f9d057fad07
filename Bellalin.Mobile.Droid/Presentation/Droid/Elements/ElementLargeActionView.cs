/*
 * A tappable card with an image, title, description, extra info and a trailing chevron; tapping
 * anywhere runs the view model's Command. Refresh fills in the texts and hides parts that have
 * nothing to show, while the setters record colours and limit the description's lines.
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
    public class ElementLargeActionView : ElementView<ElementLargeActionViewModel>
    {
        public ElementLargeActionView(Context context) : base(context)
        {
        }

        public ElementLargeActionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementLargeActionView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private TextView _title;
        private TextView _description;
        private TextView _additionalInfo;
        private ImageView _image;
        private ImageView _chevron;

        /// <summary>
        /// Null until SetCardBackgroundColor is called, which also applies the colour as this
        /// view's background.
        /// </summary>
        public Android.Graphics.Color? CardBackgroundColor { get; private set; }

        public Android.Graphics.Color? ChevronColor { get; private set; }

        protected override void BuildChildren()
        {
            _image = new ImageView(Context);
            AddView(_image);
            _title = AddTextView();
            _description = AddTextView();
            _additionalInfo = AddTextView();
            _chevron = new ImageView(Context);
            AddView(_chevron);
            // The command is read at tap time, so a missing view model passes null to Run.
            Click += (sender, e) => Run(ViewModel?.Command);
        }

        protected override void Refresh()
        {
            _title.Text = ViewModel.Title;
            _description.Text = ViewModel.Description;
            // The description and additional info lines are collapsed when null or empty, so the
            // card closes up around the title.
            _description.Visibility = string.IsNullOrEmpty(ViewModel.Description) ? ViewStates.Gone : ViewStates.Visible;
            _additionalInfo.Text = ViewModel.AdditionalInfoText;
            _additionalInfo.Visibility = string.IsNullOrEmpty(ViewModel.AdditionalInfoText) ? ViewStates.Gone : ViewStates.Visible;
            // The image view is hidden when there is no image, and the chevron only shows for the
            // RightArrow style.
            _image.Visibility = ViewModel.Image == null ? ViewStates.Gone : ViewStates.Visible;
            _image.LoadImageData(ViewModel.Image, Context);
            _chevron.Visibility = ViewModel.Style == ElementLargeActionStyle.RightArrow ? ViewStates.Visible : ViewStates.Gone;
        }

        public void SetCardBackgroundColor(Android.Graphics.Color color)
        {
            CardBackgroundColor = color;
            SetBackgroundColor(color);
        }

        public void SetChevronColor(Android.Graphics.Color color)
        {
            // Only records the colour in ChevronColor.
            ChevronColor = color;
        }

        public void SetDescriptionMaxLines(int maxLines)
        {
            // EnsureBuilt comes first because _description is only created in BuildChildren.
            EnsureBuilt();
            _description.SetMaxLines(maxLines);
        }
    }
}
