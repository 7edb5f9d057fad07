using System.Collections.Generic;
using Android.Content;
using Bellalin.Mobile.Presentation.Droid.Cards.ViewHolders;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace Bellalin.Mobile.Presentation.Droid.Offers.Buffer
{
    /// <summary>
    /// The rows of an offer page (the offer, its eligibility rules, its cover options): one row
    /// per display data item, in order. UpdateData replaces the items and refreshes the list.
    /// </summary>
    public class OfferBufferAdapter : DisplayDataRecyclerViewAdapter
    {
        public OfferBufferAdapter(Context context, DisplayDataViewHolderFactory factory = null) : base(context, factory)
        {
        }

        public void UpdateData(IList<BaseDisplayData> displayData)
        {
            SetItems(displayData);
            NotifyDataSetChanged();
        }
    }
}
