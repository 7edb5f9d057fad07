/*
 * Builds a white, vertical header with a heading label, a description label and a divider drawn
 * after its content. Every constructor runs Initialize, which sets only the container's look. The
 * labels exist only after Populate inflates the layout into this view and fills them from an
 * ElementPageHeaderViewModel.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Models;
using AndroidX.Core.Content;

namespace SolsaVia.Droid.Views.Claim
{
    public class ElementPageHeaderView : LinearLayout
    {
        public ElementPageHeaderView(Context context) : base(context)
        {
            Initialize();
        }

        public ElementPageHeaderView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public ElementPageHeaderView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        public void Populate(ElementPageHeaderViewModel viewModel, Context context)
        {
            // Passing this as the root attaches the inflated children to this view. The two labels
            // are then looked up from the returned root.
            View rootView = Inflate(context, Resource.Layout.ElementPageHeaderView, this);

            TextView headerView = rootView.FindViewById<TextView>(Resource.Id.ElementPageHeaderHeadingLabel);
            headerView.SetTextAndFont(viewModel.HeaderText, FontStyle.SOLSAVIA_HEADING_LABEL);

            TextView headerDescriptionView = rootView.FindViewById<TextView>(Resource.Id.ElementPageHeaderDescriptionLabel);
            headerDescriptionView.SetTextAndFont(viewModel.SubHeaderText, FontStyle.SOLSAVIA_DESCRIPTION_LABEL);
        }

        private void Initialize()
        {
            Orientation = Orientation.Vertical;
            SetBackgroundResource(Resource.Color.White);
            // ShowDividers.End draws the divider only after the last child, which gives a single
            // line under the header. It draws nothing until the drawable on the next line is set.
            ShowDividers = ShowDividers.End;
            SetDividerDrawable(ContextCompat.GetDrawable(Context, Resource.Drawable.LightGreyContentDivider2));
        }
    }
}
