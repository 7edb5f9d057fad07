/*
 * Binds a detail section with one phone number. It fills four text fields and a call button whose
 * label is the number and whose click runs the section's dial command.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail.Sections;
using Google.Android.Material.Button;

namespace SolsaVia.Droid.Views.Support.ContactUs.Detail
{
    public class ContactUsDetailSingleNumberSectionViewHolder : RecyclerView.ViewHolder
    {
        public ContactUsDetailSingleNumberSectionViewHolder(View view) : base(view)
        {
            _labelSectionTitle = view.FindViewById<TextView>(Resource.Id.textViewSectionTitle);
            _labelSectionDetailHeader = view.FindViewById<TextView>(Resource.Id.textViewSectionDetailHeader);
            _labelSectionDetailText1 = view.FindViewById<TextView>(Resource.Id.textViewSectionDetailText1);
            _labelSectionDetailText2 = view.FindViewById<TextView>(Resource.Id.textViewSectionDetailText2);
            _buttonCall = view.FindViewById<MaterialButton>(Resource.Id.buttonCall);

            // Fonts are applied once per holder here rather than on each bind.
            _labelSectionTitle.SetFont(FontStyle.MediumHeader);
            _labelSectionDetailHeader.SetFont(FontStyle.MediumHeader);
            _labelSectionDetailText1.SetFont(FontStyle.MediumBody);
            _labelSectionDetailText2.SetFont(FontStyle.MediumBody);
            _buttonCall.SetFont(FontStyle.MediumHeader);
        }

        public void BindViewHolder(BaseContactUsDetailSectionViewModel viewModel)
        {
            // The command is stored in a field because the click handler reads it later. Rebinding
            // swaps in the new section's command.
            _dialNumberCommand = viewModel.DialNumberCommand;
            _labelSectionTitle.Text = viewModel.Title;
            _labelSectionDetailHeader.Text = viewModel.DetailHeader;
            _labelSectionDetailText1.Text = viewModel.DetailText1;
            _labelSectionDetailText2.Text = viewModel.DetailText2;
            _buttonCall.Text = viewModel.PhoneNumber;

            // Removing before adding keeps exactly one handler attached however often a recycled
            // holder is rebound, so one click dials once.
            _buttonCall.Click -= DialNumber;
            _buttonCall.Click += DialNumber;
        }

        private void DialNumber(object sender, System.EventArgs e)
        {
            // The returned task is not awaited, so the click handler returns straight away while
            // dialling proceeds.
            _dialNumberCommand.ExecuteAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Null until the first bind.
        /// </summary>
        private IAsyncCommand _dialNumberCommand;
        private readonly TextView _labelSectionTitle;
        private readonly TextView _labelSectionDetailHeader;
        private readonly TextView _labelSectionDetailText1;
        private readonly TextView _labelSectionDetailText2;
        private readonly MaterialButton _buttonCall;
    }
}
