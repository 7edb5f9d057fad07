/*
 * A fragment that lists the view model's Cards in a vertical RecyclerView. OnCreateView inflates
 * the layout and builds an ElementBasedAdapter with a matching item decorator. It then registers
 * UpdateCardsList with Binder as the action for the Cards property. UpdateCardsList upcasts the
 * cards to ElementViewModel and gives one shared list to both the adapter and the decorator.
 */
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements.List;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline.Tabs;
using System.Linq;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Application.Support.Extensions;
using System.Collections.Generic;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.BellalinOnline.Tabs
{
    public class BellalinOnlineMotorDetailTabView : BaseFragment<BellalinOnlineMotorDetailTabViewModel>
    {
        private RecyclerView _recyclerViewCards;
        private ElementBasedAdapter _adapter;
        private ElementBasedItemDecorator _itemDecorator;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded; this method returns its own inflated view.
            base.OnCreateView(inflater, container, savedInstanceState);

            // The layout is inflated with the container supplying layout parameters, without attaching
            // to it. The returned view is what this method returns.
            View view = inflater.Inflate(Resource.Layout.fragment_bellalin_online_motor_detail_tab_view, container, false);
            _recyclerViewCards = view.FindViewById<RecyclerView>(Resource.Id.cards_list_view);

            // Context is usable here because OnCreateView runs while the fragment is attached;
            // adapter, margin provider and layout manager all take it.
            _adapter = new ElementBasedAdapter(Context, new ElementViewHolderFactory());
            _itemDecorator = new ElementBasedItemDecorator(new ElementBasedListViewMarginProvider(Context));

            _recyclerViewCards.SetLayoutManager(new LinearLayoutManager(Context));
            _recyclerViewCards.HasFixedSize = true;
            _recyclerViewCards.SetAdapter(_adapter);
            _recyclerViewCards.AddItemDecoration(_itemDecorator);

            // Links the view model's Cards property to UpdateCardsList, so the list shown follows
            // the Cards value the view model holds.
            this.Binder.BindPropertyToAction(new PropertyToActionBindingDescription<BellalinOnlineMotorDetailTabViewModel, IList<ElementLargeActionViewModel>>
            {
                SourceObject = ViewModel,
                SourcePropertyExpression = vm => vm.Cards,
                Action = UpdateCardsList
            });

            return view;
        }

        private void UpdateCardsList(IList<ElementLargeActionViewModel> cards)
        {
            // A null or empty list returns without touching the adapter, so earlier cards stay on
            // screen; for example, going from three cards to none still shows the three.
            if (cards != null && cards.IsNotNullOrEmpty())
            {
                // Upcasting fits the adapter's ElementViewModel list type; ToList builds a new
                // list, so adapter and decorator share one snapshot rather than the view model's
                // own collection.
                var contentCards = cards.Select(x => (ElementViewModel)x).ToList();
     
                _adapter?.UpdateData(contentCards);
                _itemDecorator?.UpdateData(contentCards);
            }
        }
    }
}
