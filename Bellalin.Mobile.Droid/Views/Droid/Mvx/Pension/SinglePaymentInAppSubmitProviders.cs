using Android.Content;
using Bellalin.Mobile.Presentation.Droid.Elements.List;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Views.Droid.Mvx.Pension
{
    /// <summary>
    /// Margins of the single payment submit list: the element's own margins (default list
    /// margins), with a divider's sides flush with the screen edge.
    /// </summary>
    public class SinglePaymentInAppSubmitMarginProvider : ElementBasedListViewMarginProvider
    {
        public SinglePaymentInAppSubmitMarginProvider(Context context) : base(context)
        {
        }

        public override ElementBasedItemMargins GetMarginsForElement(ElementViewModel currentViewModel, ElementViewModel previousViewModel, ElementViewModel nextViewModel = null)
        {
            var margins = base.GetMarginsForElement(currentViewModel, previousViewModel, nextViewModel);
            return currentViewModel is ElementDividerViewModel
                ? new ElementBasedItemMargins(0, 0, margins.Top, margins.Bottom)
                : margins;
        }
    }

    /// <summary>Backgrounds of the single payment submit list: none (the screen's own).</summary>
    public class SinglePaymentInAppSubmitBackgroundProvider : IElementViewBackgroundProvider
    {
        public int GetBackgroundColorResourceForElement(ElementViewModel currentViewModel, ElementViewModel previousViewModel, ElementViewModel nextViewModel = null) => 0;
    }
}
