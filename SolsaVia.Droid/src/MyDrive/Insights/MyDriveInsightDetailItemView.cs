/*
 * Builds one page of the insight detail carousel as a fragment. Initialize copies a CarouselItem's
 * image source, image location, header and body into the fragment's argument bundle. OnCreateView
 * later reads them back to fill the image and the two text labels of the inflated layout. Because
 * the values live in Arguments rather than in fields, Android can rebuild the fragment from the
 * bundle alone.
 */
using AndroidX.Fragment.App;
using AndroidX.ViewPager2.Adapter;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Carousel;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Droid.Extensions;


namespace SolsaVia.Droid.Views.MyDrive.Insights
{
    public class MyDriveInsightDetailItemView : Fragment
    {
        /// <summary>
        /// Bundle keys that Initialize and OnCreateView must both use; if the strings differ, the
        /// page shows empty values.
        /// </summary>
        private const string KeyImageSource = "keyImageSource";
        private const string KeyImageName = "keyImageName";
        private const string KeyHeader = "keyHeader";
        private const string KeyBody = "keyBody";

        public static MyDriveInsightDetailItemView Initialize(CarouselItem carouselItem)
        {
            var bundle = new Bundle();
            // The ImageSource enum is stored as its int value, because a Bundle holds primitives;
            // OnCreateView casts it back to the enum.
            bundle.PutInt(KeyImageSource, (int)carouselItem.ImageData.ImageSource);
            bundle.PutString(KeyImageName, carouselItem.ImageData.ImageLocation);
            bundle.PutString(KeyHeader, carouselItem.LabelInfoHeader);
            bundle.PutString(KeyBody, carouselItem.LabelInfoBody);

            return new MyDriveInsightDetailItemView { Arguments = bundle };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var itemLayout = inflater.Inflate(Resource.Layout.MyDriveInsightDetailView, container, false);

            var imageData = new ImageData((ImageSource)Arguments.GetInt(KeyImageSource), Arguments.GetString(KeyImageName));

            var imageCarouselItem = itemLayout.FindViewById<ImageView>(Resource.Id.imageCarouselItem);
            imageCarouselItem.LoadImageData(imageData, Context);

            var labelCarouselItemHeader = itemLayout.FindViewById<TextView>(Resource.Id.labelCarouselItemHeader);
            labelCarouselItemHeader.Text = Arguments.GetString(KeyHeader);

            var labelCarouselItemInfo = itemLayout.FindViewById<TextView>(Resource.Id.labelCarouselItemInfo);
            labelCarouselItemInfo.Text = Arguments.GetString(KeyBody);

            return itemLayout;
        }
    }
}
