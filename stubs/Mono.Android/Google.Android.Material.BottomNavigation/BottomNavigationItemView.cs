// Stand-in of com.google.android.material.bottomnavigation.BottomNavigationItemView (host stand-in, plain).
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.BottomNavigation
{
    /// <summary>One destination of a BottomNavigationView: it carries its menu item's id and shows its title.</summary>
    [Register("com/google/android/material/bottomnavigation/BottomNavigationItemView", DoNotGenerateAcw = true)]
    public class BottomNavigationItemView : FrameLayout
    {
        public BottomNavigationItemView(Context context, IMenuItem item) : base(context)
        {
            Item = item ?? throw new ArgumentNullException(nameof(item));
            Id = item.ItemId;
            Clickable = true;
            Selected = item.IsChecked;
            AddView(new TextView(context) { Text = item.TitleFormatted?.ToString() ?? string.Empty });
        }

        protected BottomNavigationItemView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IMenuItem Item { get; }
    }
}
