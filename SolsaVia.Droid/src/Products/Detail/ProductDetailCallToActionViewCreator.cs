/*
 * Builds call-to-action views from a list of action-type and command pairs and puts them into two
 * containers under parent. Change-policy, view-documents and view-details actions go to the
 * product container, and make-a-claim and help-number actions go to the help container. Every pair
 * passes through both builders, and each builder returns null for types it does not handle. The
 * nulls are filtered out, so each action appears in at most one container. Both containers are
 * cleared first, so repeated calls replace the views rather than add to them.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;
using Google.Android.Material.Button;
using SolsaVia.Core.ViewModels.Products.Detail.CallToAction;
using System.Collections.Generic;
using System.Linq;

namespace SolsaVia.Droid.Views.Products.Detail
{
    public static class ProductDetailCallToActionViewCreator
    {
        public static void PopulateActionViews(
            Context context,
            LayoutInflater inflater,
            ViewGroup parent,
            IList<KeyValuePair<ProductDetailActionType, IAsyncCommand>> callToActions,
            string phoneNumber = null)
        {
            var productCallToActionsContainer = parent.FindViewById<LinearLayout>(Resource.Id.containerProductCTA);
            var helpCallToActionsContainer = parent.FindViewById<LinearLayout>(Resource.Id.containerHelpCTA);

            // Input order is kept within each container. The help builder does the same for the
            // second list.
            var primaryCallToActions = callToActions
                .Select(productDetailAction => GetProductCallToActionView(context, productDetailAction))
                .Where(action => action != null).ToList();

            var secondaryCallToActions = callToActions
                .Select(productDetailAction => GetHelpCallToActionView(context, inflater, productDetailAction, phoneNumber))
                .Where(action => action != null).ToList();

            // Clearing happens after both lists are built, just before adding.
            productCallToActionsContainer.RemoveAllViews();
            helpCallToActionsContainer.RemoveAllViews();

            primaryCallToActions.ForEach(primaryCta => productCallToActionsContainer.AddView(primaryCta));
            secondaryCallToActions.ForEach(secondaryCta => helpCallToActionsContainer.AddView(secondaryCta));
        }

        private static View GetProductCallToActionView(
            Context context,
            KeyValuePair<ProductDetailActionType, IAsyncCommand> callToAction)
        {
            // Stays null for any action type not listed below, and that null is returned.
            MaterialButton button = null;
            View layout = null;

            switch (callToAction.Key)
            {
                case ProductDetailActionType.ChangePolicyDetails:
                    // Inflated with no root, so the view is detached and can be added to the
                    // container later.
                    layout = LayoutInflater.From(context).Inflate(Resource.Layout.partial_product_detail_button, null);
                    button = layout.FindViewById<MaterialButton>(Resource.Id.buttonItem);
                    button.Text = SolsaVia.Core.StringResources.ProductDetailStrings.ChangePolicy;

                    break;
                case ProductDetailActionType.ViewDocuments:
                    layout =
                        LayoutInflater.From(context).Inflate(Resource.Layout.partial_product_detail_buttonvariation, null);
                    button = layout.FindViewById<MaterialButton>(Resource.Id.buttonItemSelect);
                    button.Text = SolsaVia.Core.StringResources.ProductDetailStrings.ViewDocuments;
                    break;
                case ProductDetailActionType.ViewPolicyDetails:
                    layout = LayoutInflater.From(context).Inflate(Resource.Layout.partial_product_detail_button, null);
                    button = layout.FindViewById<MaterialButton>(Resource.Id.buttonItem);
                    button.Text = SolsaVia.Core.StringResources.ProductDetailStrings.ViewDetails;
                    break;
            }

            if (button == null) return layout;

            // ApplyLayoutForCallToAction sets padding and parameters, then
            // ApplyBottomMarginToCallToAction replaces those parameters with ones that carry a
            // bottom margin. The padding stays, and the margin parameters are the ones in force.
            SetupButton(callToAction, button);
            ApplyLayoutForCallToAction(context, button);
            ApplyBottomMarginToCallToAction(context, button);

            return layout;
        }

        private static void SetupButton(
            KeyValuePair<ProductDetailActionType, IAsyncCommand> callToAction,
            Button button)
        {
            // Each call adds a new lambda that captures the pair. Views are freshly inflated on
            // every PopulateActionViews call, so no button gets a second handler. The task is not
            // awaited.
            button.Click += (sender, e) => callToAction.Value.ExecuteAsync().ConfigureAwait(false);
        }

        private static View GetHelpCallToActionView(
            Context context,
            LayoutInflater inflater,
            KeyValuePair<ProductDetailActionType, IAsyncCommand> callToAction,
            string phoneNumber = null)
        {
            View layout = null;

            switch (callToAction.Key)
            {
                case ProductDetailActionType.MakeAClaim:
                {
                    var viewCtaMakeClaim = LayoutInflater.From(context).Inflate(Resource.Layout.partial_product_detail_button, null);
                    var buttonMakeClaim = viewCtaMakeClaim.FindViewById<MaterialButton>(Resource.Id.buttonItem);

                    buttonMakeClaim.Text = SolsaVia.Core.StringResources.ProductDetailStrings.MakeAClaim;
                    SetupButton(callToAction, buttonMakeClaim);
                    ApplyLayoutForCallToAction(context, buttonMakeClaim);
                    ApplyBottomMarginToCallToAction(context, buttonMakeClaim);

                    // Unlike the product actions, the button itself rather than its inflated root
                    // is what gets returned.
                    layout = buttonMakeClaim;
                }
                    break;
                case ProductDetailActionType.HelpNumber:
                {
                    // Uses the caller's inflater, whereas the other branches build one from
                    // context.
                    layout = inflater.Inflate(Resource.Layout.partial_product_detail_call, null);

                    var labelContactHeader = layout.FindViewById<TextView>(Resource.Id.labelContactHeader);
                    labelContactHeader.Text = SolsaVia.Core.StringResources.ProductDetailStrings.NeedHelpNow;
                    labelContactHeader.SetFont(FontStyle.Bold);
                    var buttonContactCall = layout.FindViewById<MaterialButton>(Resource.Id.buttonContactCall);
                    // phoneNumber defaults to null, which leaves the button with no text.
                    buttonContactCall.Text = phoneNumber;
                    // Calls the synchronous Execute with a null parameter, unlike the other
                    // buttons, which call ExecuteAsync.
                    buttonContactCall.Click += (sender, e) => callToAction.Value.Execute(null);
                }
                    break;
            }

            return layout;
        }

        private static void ApplyBottomMarginToCallToAction(
            Context context,
            View callToAction)
        {
            // Full width and content height, with a bottom margin of large_padding pixels between
            // stacked actions.
            var layoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent);
            layoutParameters.BottomMargin = context.Resources.GetDimensionPixelOffset(Resource.Dimension.large_padding);

            callToAction.LayoutParameters = layoutParameters;
        }

        private static void ApplyLayoutForCallToAction(Context context, View callToAction)
        {
            // The same large_padding value is used for top and bottom padding, and horizontal
            // padding is set to zero.
            var padding = context.Resources.GetDimensionPixelOffset(Resource.Dimension.large_padding);
            callToAction.SetPadding(0, padding, 0, padding);

            var layoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent);
            callToAction.LayoutParameters = layoutParameters;
        }
    }
}
