/*
 * Fills a horizontal row with one vertical block per call-to-action item: an image from the app's
 * drawables above a button. Initialize can be called again. It clears the previous blocks and the
 * Buttons list before building new ones, and it hides the whole view when there is nothing to
 * show.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Droid.Extensions;

namespace Bellalin.Mobile.Presentation.Droid.Details.CallToAction
{
    /// <summary>
    /// The row of action buttons under a detail screen's header, one per call-to-action item (its
    /// image and title); a tap runs the item's command. Initialize shows the view.
    /// </summary>
    public class DetailsCallToActionView : LinearLayout
    {
        private readonly List<Button> _buttons = new List<Button>();

        public DetailsCallToActionView(Context context) : base(context)
        {
            Orientation = Orientation.Horizontal;
        }

        public DetailsCallToActionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Horizontal;
        }

        /// <summary>
        /// Unlike the other constructors, this one leaves Orientation unchanged.
        /// </summary>
        public DetailsCallToActionView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public DetailsCallToActionViewModel ViewModel { get; private set; }

        public IReadOnlyList<Button> Buttons => _buttons;

        public void Initialize(DetailsCallToActionViewModel viewModel)
        {
            ViewModel = viewModel;
            RemoveAllViews();
            _buttons.Clear();

            // A null view model or an empty item list hides the view and leaves Buttons empty.
            if (viewModel == null || viewModel.CallToActionItems.Count == 0)
            {
                Visibility = ViewStates.Gone;
                return;
            }

            foreach (var item in viewModel.CallToActionItems)
            {
                var itemView = new LinearLayout(Context) { Orientation = Orientation.Vertical };
                var image = new ImageView(Context);
                var id = Resources.GetDrawableIdByName(Context, item.Image);
                // An id of 0 means no drawable with that name was found, so the image is hidden
                // and the button stands alone.
                if (id != 0)
                {
                    image.SetImageResource(id);
                }
                else
                {
                    image.Visibility = ViewStates.Gone;
                }

                // A button without a command is disabled, and its click handler checks for the
                // command again anyway.
                var button = new Button(Context)
                {
                    Text = item.Title,
                    ContentDescription = item.AccessibilityIdentifiers?.ButtonIdentifier,
                    Enabled = item.CallToActionClickedCommand != null
                };
                // Captured per item, so each button runs its own item's command; the command is
                // started without being awaited.
                var command = item.CallToActionClickedCommand;
                button.Click += (sender, e) =>
                {
                    if (command != null && command.CanExecute(null))
                    {
                        command.ExecuteAsync().ConfigureAwait(false);
                    }
                };

                itemView.AddView(image);
                itemView.AddView(button);
                AddView(itemView);
                _buttons.Add(button);
            }

            Visibility = ViewStates.Visible;
        }
    }
}
