using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Droid.Details.CallToAction;
using Bellalin.Mobile.Presentation.Droid.Details.Header;

namespace Bellalin.Mobile.Presentation.Droid.Details
{
    /// <summary>
    /// A whole product detail screen in one view (for fragments): the header, the call-to-action
    /// bar and the list of status and information rows. Initialize shows a DetailsViewModel; a
    /// missing part is hidden.
    /// </summary>
    public class DetailsView : LinearLayout
    {
        private DetailsCollapsingHeaderView _header;
        private DetailsCallToActionView _callToAction;
        private RecyclerView _list;

        public DetailsView(Context context) : base(context)
        {
            Initialise();
        }

        public DetailsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialise();
        }

        public DetailsView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public DetailsViewModel ViewModel { get; private set; }

        public DetailsCollapsingHeaderView HeaderView => _header;

        public DetailsCallToActionView CallToActionView => _callToAction;

        public RecyclerView ListView => _list;

        public void Initialize(DetailsViewModel viewModel)
        {
            Initialise();
            ViewModel = viewModel;

            if (viewModel == null)
            {
                _header.Visibility = ViewStates.Gone;
                _callToAction.Visibility = ViewStates.Gone;
                _list.SetAdapter(null);
                return;
            }

            _header.SetUp(viewModel.HeaderViewModel);

            if (viewModel.CallToActionViewModel != null)
            {
                _callToAction.Initialize(viewModel.CallToActionViewModel);
            }
            else
            {
                _callToAction.Visibility = ViewStates.Gone;
            }

            _list.SetAdapter(new DetailsAdapter(Context, viewModel.StatusViewModel, viewModel.InformationViewModel));
        }

        private void Initialise()
        {
            if (_list != null)
            {
                return;
            }

            Orientation = Orientation.Vertical;
            _header = new DetailsCollapsingHeaderView(Context);
            _callToAction = new DetailsCallToActionView(Context);
            _list = new RecyclerView(Context);
            _list.SetLayoutManager(new LinearLayoutManager(Context));
            AddView(_header);
            AddView(_callToAction);
            AddView(_list);
        }
    }
}
