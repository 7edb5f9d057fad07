/*
 * Builds one page of the onboarding carousel as a fragment, in the same way as the insight detail
 * page but with the onboarding item layout. Initialize packs a CarouselItem's image source, image
 * location, header and body into the argument bundle. OnCreateView unpacks them to load the image
 * and set the header and body labels. Keeping the data in Arguments means a fragment that Android
 * recreates still has it.
 */
using AndroidX.Fragment.App;
using AndroidX.ViewPager2.Adapter;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Carousel;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Droid.Extensions;

namespace SolsaVia.Droid.Views.MyDrive.Onboarding
{
    public class MyDriveOnboardingItemView : Fragment
    {
        /// <summary>
        /// Keys shared by Initialize and OnCreateView; renaming one side alone leaves that value
        /// unread.
        /// </summary>
        private const string KeyImageSource = "keyImageSource";
        private const string KeyImageName = "keyImageName";
        private const string KeyHeader = "keyHeader";
        private const string KeyBody = "keyBody";

        public static MyDriveOnboardingItemView Initialize(CarouselItem carouselItem)
        {
            var bundle = new Bundle();
            bundle.PutInt(KeyImageSource, (int)carouselItem.ImageData.ImageSource);
            bundle.PutString(KeyImageName, carouselItem.ImageData.ImageLocation);
            bundle.PutString(KeyHeader, carouselItem.LabelInfoHeader);
            bundle.PutString(KeyBody, carouselItem.LabelInfoBody);

            return new MyDriveOnboardingItemView { Arguments = bundle };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var itemLayout = inflater.Inflate(Resource.Layout.MyDriveOnboardingItemView, container, false);

            // Rebuilds ImageData from the enum int and the location string that Initialize stored.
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
