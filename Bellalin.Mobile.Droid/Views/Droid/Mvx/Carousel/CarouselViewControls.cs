using Android.Widget;
using AndroidX.ViewPager.Widget;
using Bellalin.Mobile.Presentation.Droid.PageIndicator;

namespace Bellalin.Mobile.Views.Droid.Mvx.Carousel
{
    /// <summary>The controls of a CarouselView, found in its layout by the subclass.</summary>
    public class CarouselViewControls
    {
        public Button ButtonOnward { get; set; }

        public Button ButtonSkip { get; set; }

        public CirclePageIndicator PageIndicator { get; set; }

        public ViewPager ViewPager { get; set; }

        public Bellalin.Mobile.Presentation.Droid.Toolbar.Toolbar Toolbar { get; set; }

        /// <summary>How one page is built: its layout and the ids of its image, header and body.</summary>
        public CarouselItemViewControlsModel ItemViewControls { get; set; }
    }

    /// <summary>The layout of one carousel page and the ids of its views (0: the page has none).</summary>
    public class CarouselItemViewControlsModel
    {
        public int LayoutId { get; set; }

        public int ImageViewId { get; set; }

        public int HeaderTextViewId { get; set; }

        public int BodyTextViewId { get; set; }
    }
}
