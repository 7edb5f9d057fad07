/*
 * Shows a portrait activity that lists the elements of a policy renewal review. OnCreate sets the
 * toolbar title and builds an element adapter and a matching item decorator. If the list view is
 * found, it attaches both to it. A binding on the view model's Elements calls UpdateElements,
 * which gives the same list to the adapter and the decorator so item views and margins stay
 * matched by position.
 */
using System.Collections.Generic;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Droid.Elements.List;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Binding;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Renew;
using static SolsaVia.Core.StringResources.ViewTitleStrings;

namespace SolsaVia.Droid.Views.Products.Renew
{
    [Android.App.Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        Theme = "@style/Theme.Secondary")]
    public class ReviewPolicyRenewalView : BaseSolsaViaView<ReviewPolicyRenewalViewModel>
    {
        /// <summary>
        /// The adapter and decorator are always updated together with the same list.
        /// </summary>
        ElementBasedAdapter _adapter;
        ElementBasedItemDecorator _itemDecorator;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.view_review_policy_renewal);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbarReviewPolicyRenewal);
            SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                // The title comes from the statically imported view title strings.
                SupportActionBar.Title = PolicyRenewalTitle;
            }

            _adapter = new ElementBasedAdapter(this, new ElementViewHolderFactory());
            // Margins come from a provider built on this context. The second argument is left
            // null.
            _itemDecorator = new ElementBasedItemDecorator(new ElementBasedListViewMarginProvider(this), null);

            var recyclerViewRenewalElements = FindViewById<RecyclerView>(Resource.Id.recyclerViewRenewalElements);
            // When the list view is absent, the adapter and decorator are still created and
            // updated but nothing shows them.
            if (recyclerViewRenewalElements != null)
            {
                recyclerViewRenewalElements.SetLayoutManager(new LinearLayoutManager(this));
                
                recyclerViewRenewalElements.SetAdapter(_adapter);
                recyclerViewRenewalElements.AddItemDecoration(_itemDecorator);
                recyclerViewRenewalElements.HasFixedSize = true;
            }
            
            // Each change of the view model's Elements is passed to UpdateElements.
            Binder.BindPropertyToAction<ReviewPolicyRenewalViewModel, IList<ElementViewModel>>(
                new PropertyToActionBindingDescription<ReviewPolicyRenewalViewModel, IList<ElementViewModel>>
                {
                    Action = UpdateElements,
                    SourcePropertyExpression = vm => vm.Elements,
                    SourceObject = ViewModel
                }
            );
        }

        void UpdateElements(IList<ElementViewModel> elements)
        {
            // A null or empty list is ignored, so the previously shown elements stay on screen.
            if (elements.IsNotNullOrEmpty())
            {
                // The decorator gets the same list as the adapter, so margins line up with item
                // positions.
                _adapter.UpdateData(elements);
                _itemDecorator.UpdateData(elements);
            }
        }
    }
}
