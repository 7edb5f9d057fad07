/*
 * Holds one saved quote card, finding the element view once by id and binding it by handing the
 * whole large action view model to that element's SetUp.
 */
using Android.Views;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Droid.Views.Explore
{
    public class SavedQuoteViewHolder : BaseViewHolder<ElementLargeActionViewModel>
    {
        private readonly ElementLargeActionView _elementLargeActionViewSavedQuote;

        public SavedQuoteViewHolder(View view)
            : base(view)
        {
            _elementLargeActionViewSavedQuote = view.FindViewById<ElementLargeActionView>(Resource.Id.element_large_action);
        }

        public override void BindViewHolder(ElementLargeActionViewModel dataSource)
        {
            _elementLargeActionViewSavedQuote.SetUp(dataSource);
        }
    }
}
