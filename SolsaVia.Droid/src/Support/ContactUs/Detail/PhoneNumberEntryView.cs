/*
 * A single row inside a multiple-number section. It has a header label and a call button whose
 * label is the number and whose click runs that entry's dial command. Every constructor inflates
 * the row layout, and Initialize must then be called to fill it.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail.Sections;
using Google.Android.Material.Button;

namespace SolsaVia.Droid.Views.Support.ContactUs.Detail
{
    public class PhoneNumberEntryView : LinearLayout
    {
        public PhoneNumberEntryView(Context context) : base(context)
        {
            CreateViews();
        }
        
        /// <summary>
        /// The constructors used for XML inflation also call CreateViews, so the child views exist
        /// however the view is created.
        /// </summary>
        public PhoneNumberEntryView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            CreateViews();
        }
        
        public PhoneNumberEntryView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            CreateViews();
        }

        public void Initialize(MultiplePhoneNumberSectionEntryViewModel viewModel)
        {
            _dialNumberCommand = viewModel.DialNumberCommand;
            _labelNumberHeader.Text = viewModel.Header;
            _buttonCall.Text = viewModel.PhoneNumber;
            
            // Removing first keeps exactly one click handler attached if Initialize runs again.
            _buttonCall.Click -= DialNumber;
            _buttonCall.Click += DialNumber;
        }
        
        private void CreateViews()
        {
            // Passing this as root attaches the inflated layout's contents as children of this
            // LinearLayout, which the FindViewById calls below rely on.
            Inflate(Context, Resource.Layout.ContactUsDetailListMultipleNumberEntry, this);
            _labelNumberHeader = FindViewById<TextView>(Resource.Id.textViewHeader);
            _buttonCall = FindViewById<MaterialButton>(Resource.Id.buttonCall);

            _labelNumberHeader.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MediumHeader);
            _buttonCall.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MediumHeader);
        }

        private void DialNumber(object sender, System.EventArgs e)
        {
            _dialNumberCommand.ExecuteAsync().ConfigureAwait(false);
        }
        
        private TextView _labelNumberHeader;
        private MaterialButton _buttonCall;
        private IAsyncCommand _dialNumberCommand;
    }
}
