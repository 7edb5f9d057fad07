/*
 * Builds the update overlay's view from layout update_overlay_view, resolved by name at run time.
 * It fills the icon, header, body and button titles from the view model, and hooks the buttons to
 * the base class's click handlers, so only the first tap runs PrimaryCommand or CancelCommand.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.ViewModels.Mvx.Overlay;

namespace Bellalin.Mobile.Views.Droid.Mvx.Overlay
{
    /// <summary>
    /// The app-update overlay: the app's icon, the header, the body and the update / not now
    /// buttons, from the app's layout update_overlay_view.
    /// </summary>
    public class UpdateOverlayView : BaseOverlayView<UpdateOverlayViewModel>
    {
        public const string LayoutName = "update_overlay_view";

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call resets the first-tap flag; the view it returns is discarded in favour
            // of the inflated one.
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Identifier(LayoutName, "layout"), container, false);

            // The icon is set only when a drawable with the view model's ImageName is found;
            // otherwise the layout's own image stays.
            if (Resources.TryGetDrawableByName(Context, ViewModel.ImageName, out var icon))
                view.FindViewById<ImageView>(Identifier("ImageUpdateOverlayIcon", "id")).SetImageDrawable(icon);
            view.FindViewById<TextView>(Identifier("LabelUpdateOverlayHeader", "id")).Text = ViewModel.Header;
            view.FindViewById<TextView>(Identifier("LabelUpdateOverlayBody", "id")).Text = ViewModel.Body;

            var positive = view.FindViewById<Button>(Identifier("ButtonUpdateOverlayPositive", "id"));
            positive.Text = ViewModel.PositiveActionTitle;
            positive.Click += ButtonPrimaryAction_Click;

            var negative = view.FindViewById<Button>(Identifier("ButtonUpdateOverlayNegative", "id"));
            negative.Text = ViewModel.NegativeActionTitle;
            negative.Click += ButtonCancelAction_Click;

            return view;
        }

        /// <summary>
        /// Looks up a resource of the given type by name in the app's package; GetIdentifier gives
        /// 0 when none matches.
        /// </summary>
        private int Identifier(string name, string type) => Resources.GetIdentifier(name, type, Context.PackageName);
    }
}
