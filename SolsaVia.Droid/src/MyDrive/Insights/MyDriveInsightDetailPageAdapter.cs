/*
 * Feeds a ViewPager2 with insight detail pages. ItemCount reports the list length, and
 * CreateFragment builds one MyDriveInsightDetailItemView for each index from the matching
 * CarouselItem.
 */
using System.Collections.Generic;
using Android.Runtime;
using AndroidX.Fragment.App;
using AndroidX.ViewPager2.Adapter;
using Bellalin.Mobile.Presentation.Carousel;

namespace SolsaVia.Droid.Views.MyDrive.Insights
{
    public class MyDriveInsightDetailPageAdapter : FragmentStateAdapter
    {
        /// <summary>
        /// The list is held by reference, not copied, so the count follows the caller's list.
        /// </summary>
        readonly IList<CarouselItem> _items;
        
        public override int ItemCount => _items.Count;

        public MyDriveInsightDetailPageAdapter(FragmentActivity fragmentActivity, IList<CarouselItem> items) : base(fragmentActivity)
        {
            _items = items;
        }

        public override Fragment CreateFragment(int index)
        {
            return MyDriveInsightDetailItemView.Initialize(_items[index]);
        }
    }
}
