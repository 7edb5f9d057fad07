/*
 * Supplies the onboarding ViewPager2 with one MyDriveOnboardingItemView per CarouselItem. The
 * pager asks for positions 0 to ItemCount minus 1, so with three items CreateFragment receives 0,
 * 1 and 2.
 */
using System.Collections.Generic;
using Android.Runtime;
using AndroidX.Fragment.App;
using AndroidX.ViewPager2.Adapter;
using Bellalin.Mobile.Presentation.Carousel;

namespace SolsaVia.Droid.Views.MyDrive.Onboarding
{
    public class MyDriveOnboardingPagerAdapter : FragmentStateAdapter
    {
        readonly IList<CarouselItem> _items;

        public override int ItemCount => _items.Count;

        public MyDriveOnboardingPagerAdapter(FragmentActivity fragmentActivity, IList<CarouselItem> items) : base(fragmentActivity)
        {
            _items = items;
        }

        public override Fragment CreateFragment(int index)
        {
            return MyDriveOnboardingItemView.Initialize(_items[index]);
        }
    }
}
