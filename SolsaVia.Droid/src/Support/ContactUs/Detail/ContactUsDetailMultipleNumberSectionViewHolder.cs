/*
 * Binds a detail section that lists several phone numbers. It shows the title and detail header
 * text, then adds one PhoneNumberEntryView per number to a container layout.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail.Sections;

namespace SolsaVia.Droid.Views.Support.ContactUs.Detail
{
    public class ContactUsDetailMultipleNumberSectionViewHolder : RecyclerView.ViewHolder
    {
        public ContactUsDetailMultipleNumberSectionViewHolder(View view, Context context) : base(view)
        {
            // The context is kept so BindViewHolder can construct entry views in code.
            _context = context;
            _labelSectionTitle = view.FindViewById<TextView>(Resource.Id.textViewSectionTitle);
            _labelSectionDetailHeader = view.FindViewById<TextView>(Resource.Id.textViewSectionDetailHeader);
            _numberContainerLayout = view.FindViewById<LinearLayout>(Resource.Id.layoutNumberContainer);

            _labelSectionTitle.SetFont(FontStyle.MediumHeader);
            _labelSectionDetailHeader.SetFont(FontStyle.MediumHeader);
        }

        public void BindViewHolder(BaseContactUsDetailSectionViewModel viewModel)
        {
            _labelSectionTitle.Text = viewModel.Title;
            _labelSectionDetailHeader.Text = viewModel.DetailHeader;

            // Holders are reused, so the entries from the previously bound section are cleared
            // first; otherwise numbers would pile up on each rebind. An empty PhoneNumbers leaves
            // the container empty.
            _numberContainerLayout.RemoveAllViews();
            foreach (var number in viewModel.PhoneNumbers)
            {
                // A fresh entry view is built for every number on every bind.
                var phoneEntryView = new PhoneNumberEntryView(_context);
                phoneEntryView.Initialize(number);
                _numberContainerLayout.AddView(phoneEntryView);
            }
        }

        private readonly Context _context;
        private readonly TextView _labelSectionTitle;
        private readonly TextView _labelSectionDetailHeader;
        private readonly LinearLayout _numberContainerLayout;
    }
}
