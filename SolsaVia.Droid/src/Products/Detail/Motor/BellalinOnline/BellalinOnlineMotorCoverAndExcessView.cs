/*
 * Shows a motor policy's cover and excess details as fixed label and value rows on a portrait
 * screen. OnCreate inflates the layout, installs the toolbar with the view model's title, asks the
 * view model to set itself up and then hands over to InitializeView. InitializeView looks up every
 * row view, fills labels from static strings and values from view model properties, and finally
 * collapses rows. Visibility is decided in two layers: per-row checks first, then section flags
 * that collapse a whole block of header, divider and rows. No state is kept in fields, and every
 * view reference lives only for the one InitializeView call.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.AppCompat.App;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Droid.Elements;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.BellalinOnline
{
    /// <summary>
    /// Activity showing the policy's cover and excess breakdown. Every row is a label and value
    /// pair, and rows that don't apply are collapsed with Gone rather than left empty, so the
    /// layout closes up around them.
    /// </summary>
    [Activity(Theme = "@style/Theme.TealDark",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class BellalinOnlineMotorCoverAndExcessView : BaseSolsaViaView<BellalinOnlineMotorCoverAndExcessesViewModel>
    {
        #region Lifecycle

        /// <summary>
        /// The order matters: the content view must be inflated before FindViewById, and
        /// ViewModel.SetUp must run before InitializeView reads any of the view model's values.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // This layout supplies every id looked up here and in InitializeView; if an id is
            // absent, FindViewById returns null and the first Text or Visibility assignment on it
            // throws.
            SetContentView(Resource.Layout.ProductsDetailsMotorBellalinOnlineCoversAndExcesses);

            // Once SetSupportActionBar runs, SupportActionBar refers to this toolbar, so the up
            // arrow and title set next appear on it rather than on a theme-supplied bar.
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            // The title comes from the view model, not from a string resource, so it is read after
            // base.OnCreate, where the view model is attached.
            SupportActionBar.Title = ViewModel.Title;

            // SetUp is called here, after the toolbar is set, so that the properties read in
            // InitializeView are populated before the views are filled.
            ViewModel.SetUp();

            InitializeView();
        }

        #endregion

        #region Setup

        /// <summary>
        /// Binds every label and value once, then hides rows. Nothing here re-runs on later view
        /// model changes, so values are a snapshot taken at creation.
        /// </summary>
        private void InitializeView()
        {
            // Every view is found by id in the layout inflated in OnCreate and held only as a
            // local, so this method must run after SetContentView, and any code that later needs
            // these views has to look them up again.
            var coverHeader = FindViewById<TextView>(Resource.Id.Header);
            var excessesHeader = FindViewById<TextView>(Resource.Id.ExcessesHeader);
            // Unlike the text rows, the make-a-change element is configured with a child view
            // model rather than a string, and nothing in this method ever hides it.
            var makeChange = FindViewById<ElementActionView>(Resource.Id.MakeAChange);
            var coverTypeLabel = FindViewById<TextView>(Resource.Id.CoverTypeLabel);
            var coverTypeValue = FindViewById<TextView>(Resource.Id.CoverTypeValue);
            var coverLevelLabel = FindViewById<TextView>(Resource.Id.CoverLevelLabel);
            var coverLevelValue = FindViewById<TextView>(Resource.Id.CoverLevelValue);
            var noClaimsDiscountLabel = FindViewById<TextView>(Resource.Id.NoClaimDiscountLabel);
            var noClaimsDiscountValue = FindViewById<TextView>(Resource.Id.NoClaimDiscountValue);
            var optionalCoversLabel = FindViewById<TextView>(Resource.Id.OptionalCoversLabel);
            var optionalCoversValue = FindViewById<TextView>(Resource.Id.OptionalCoversValue);
            var voluntaryExcessLabel = FindViewById<TextView>(Resource.Id.VoluntaryExcessLabel);
            var voluntaryExcessValue = FindViewById<TextView>(Resource.Id.VoluntaryExcessValue);
            var compulsoryExcessLabel = FindViewById<TextView>(Resource.Id.CompulsoryExcessLabel);
            var compulsoryExcessValue = FindViewById<TextView>(Resource.Id.CompulsoryExcessValue);
            var totalExcessLabel = FindViewById<TextView>(Resource.Id.TotalExcessLabel);
            var totalExcessValue = FindViewById<TextView>(Resource.Id.TotalExcessValue);
            var additionalExcessesLabel = FindViewById<TextView>(Resource.Id.AdditionalExcessesLabel);
            var additionalExcessesSubHeaderLabel = FindViewById<TextView>(Resource.Id.AdditionalExcessesSubHeaderLabel);
            var youngDriverExcessLabel = FindViewById<TextView>(Resource.Id.YoungDriverExcessLabel);
            var youngDriverExcessValue = FindViewById<TextView>(Resource.Id.YoungDriverExcessValue);
            var nonApprovedRepairerExcessLabel = FindViewById<TextView>(Resource.Id.NonApprovedRepairerExcessLabel);
            var nonApprovedRepairerExcessValue = FindViewById<TextView>(Resource.Id.NonApprovedRepairerExcessValue);
            var carTypeExcessLabel = FindViewById<TextView>(Resource.Id.CarTypeExcessLabel);
            var carTypeExcessValue = FindViewById<TextView>(Resource.Id.CarTypeExcessValue);
            // The two dividers are plain Views with no text; they matter only because each is
            // collapsed together with its section.
            var divider = FindViewById<View>(Resource.Id.Divider);
            var glassDivider = FindViewById<View>(Resource.Id.GlassDivider);
            var glassClaimExcessesLabel = FindViewById<TextView>(Resource.Id.GlassClaimExcessesLabel);
            var glassClaimExcessesSubHeaderLabel = FindViewById<TextView>(Resource.Id.GlassClaimExcessesSubHeaderLabel);
            var windscreenRepairExcessLabel = FindViewById<TextView>(Resource.Id.WindscreenRepairExcessLabel);
            var windscreenRepairExcessValue = FindViewById<TextView>(Resource.Id.WindscreenRepairExcessValue);
            var windscreenReplacementExcessLabel = FindViewById<TextView>(Resource.Id.WindscreenReplacementExcessLabel);
            var windscreenReplacementExcessValue = FindViewById<TextView>(Resource.Id.WindscreenReplacementExcessValue);
            var nonApprovedWindscreenRepairExcessLabel = FindViewById<TextView>(Resource.Id.NonApprovedWindscreenRepairExcessLabel);
            var nonApprovedWindscreenRepairExcessValue = FindViewById<TextView>(Resource.Id.NonApprovedWindscreenRepairExcessValue);
            var nonApprovedWindscreenReplacementExcessLabel = FindViewById<TextView>(Resource.Id.NonApprovedWindscreenReplacementExcessLabel);
            var nonApprovedWindscreenReplacementExcessValue = FindViewById<TextView>(Resource.Id.NonApprovedWindscreenReplacementExcessValue);
            var sunroofReplacementExcessLabel = FindViewById<TextView>(Resource.Id.SunroofReplacementExcessLabel);

            // Both section headers take fixed strings and are never hidden here, so the cover and
            // excesses headings show even when both excess sections below are collapsed.
            coverHeader.Text = BellalinOnlineMotorDetailStrings.CoversAndExcessesPageCoverHeader;
            excessesHeader.Text = BellalinOnlineMotorDetailStrings.CoversAndExcessesPageExcessesHeader;
            makeChange.SetUp(ViewModel.MakeAChangeViewModel);

            // Labels are filled for every row, including rows that are hidden further down;
            // setting text and deciding visibility are separate steps, so a label's text is set
            // whether or not its row ends up shown.
            coverLevelLabel.Text = BellalinOnlineMotorDetailStrings.CoverLevelLabel;
            // Cover level, cover type and no claims discount have no visibility check at all, so
            // these rows always show, even when their view model value is null or empty, unlike
            // the optional covers row.
            coverLevelValue.Text = ViewModel.CoverLevel;
            coverTypeLabel.Text = BellalinOnlineMotorDetailStrings.CoverTypeLabel;
            coverTypeValue.Text = ViewModel.CoverType;
            noClaimsDiscountLabel.Text = BellalinOnlineMotorDetailStrings.NoClaimsDiscountLabel;
            noClaimsDiscountValue.Text = ViewModel.NoClaimsDiscount;
            optionalCoversLabel.Text = BellalinOnlineMotorDetailStrings.OptionalCoversLabel;
            optionalCoversValue.Text = ViewModel.OptionalCovers;
            voluntaryExcessLabel.Text = BellalinOnlineMotorDetailStrings.VoluntaryExcessLabel;
            // Voluntary, compulsory and total excess are likewise never hidden, so the main excess
            // block always shows its three rows.
            voluntaryExcessValue.Text = ViewModel.VoluntaryExcess;
            compulsoryExcessLabel.Text = BellalinOnlineMotorDetailStrings.CompulsoryExcessLabel;
            compulsoryExcessValue.Text = ViewModel.CompulsoryExcess;
            totalExcessLabel.Text = BellalinOnlineMotorDetailStrings.TotalExcessLabel;
            totalExcessValue.Text = ViewModel.TotalExcess;
            // The additional excesses heading and sub-heading have no flag of their own; only
            // ShowAdditionalExcesses can hide them.
            additionalExcessesLabel.Text = BellalinOnlineMotorDetailStrings.AdditionalExcessesLabel;
            additionalExcessesSubHeaderLabel.Text = BellalinOnlineMotorDetailStrings.AdditionalExcessesDetailLabel;
            youngDriverExcessLabel.Text = BellalinOnlineMotorDetailStrings.YoungDriverExcessLabel;
            youngDriverExcessValue.Text = ViewModel.YoungDriverExcess;
            nonApprovedRepairerExcessLabel.Text = BellalinOnlineMotorDetailStrings.NonApprovedRepairerExcessLabel;
            nonApprovedRepairerExcessValue.Text = ViewModel.NonApprovedRepairerExcess;
            carTypeExcessLabel.Text = BellalinOnlineMotorDetailStrings.CarTypeExcessLabel;
            carTypeExcessValue.Text = ViewModel.CarTypeExcess;
            // The glass section heading and sub-heading are hidden only through ShowGlassExcesses.
            glassClaimExcessesLabel.Text = BellalinOnlineMotorDetailStrings.GlassClaimExcessesLabel;
            glassClaimExcessesSubHeaderLabel.Text = BellalinOnlineMotorDetailStrings.GlassClaimExcessesDetailLabel;
            windscreenRepairExcessLabel.Text = BellalinOnlineMotorDetailStrings.WindscreenRepairExcessLabel;
            windscreenRepairExcessValue.Text = ViewModel.WindscreenRepairExcess;
            windscreenReplacementExcessLabel.Text = BellalinOnlineMotorDetailStrings.WindscreenReplacementExcessLabel;
            windscreenReplacementExcessValue.Text = ViewModel.WindscreenReplacementExcess;
            nonApprovedWindscreenRepairExcessLabel.Text = BellalinOnlineMotorDetailStrings.NonApprovedWindscreenRepairExcessLabel;
            nonApprovedWindscreenRepairExcessValue.Text = ViewModel.NonApprovedWindscreenRepairExcess;
            nonApprovedWindscreenReplacementExcessLabel.Text = BellalinOnlineMotorDetailStrings.NonApprovedWindscreeReplacementExcessLabel;
            nonApprovedWindscreenReplacementExcessValue.Text = ViewModel.NonApprovedWindscreenReplacementExcess;
            // The sunroof row has only a label and no value view, so it only ever shows static
            // text.
            sunroofReplacementExcessLabel.Text = BellalinOnlineMotorDetailStrings.SunroofReplacementExcessLabel;

            // Optional covers are hidden on null or empty text. The other excess rows instead
            // depend on explicit Show flags from the view model.
            if (ViewModel.OptionalCovers.IsNullOrEmpty())
            {
                optionalCoversLabel.Visibility = Android.Views.ViewStates.Gone;
                optionalCoversValue.Visibility = Android.Views.ViewStates.Gone;
            }

            // Example: with ShowAdditionalExcesses true and ShowCarTypeExcess false, only the car
            // type row collapses, while the young driver and non-approved repairer rows stay
            // visible under the additional excesses heading.
            if (!ViewModel.ShowCarTypeExcess)
            {
                carTypeExcessLabel.Visibility = Android.Views.ViewStates.Gone;
                carTypeExcessValue.Visibility = Android.Views.ViewStates.Gone;
            }

            // This flag and the three that follow for windscreen rows govern rows that also sit
            // under the glass group flag below, while the young driver and non-approved repairer
            // flags govern rows under the additional excesses group.
            if (!ViewModel.ShowWindscreenRepairExcess)
            {
                windscreenRepairExcessLabel.Visibility = Android.Views.ViewStates.Gone;
                windscreenRepairExcessValue.Visibility = Android.Views.ViewStates.Gone;
            }

            if (!ViewModel.ShowWindscreenReplacementExcess)
            {
                windscreenReplacementExcessLabel.Visibility = Android.Views.ViewStates.Gone;
                windscreenReplacementExcessValue.Visibility = Android.Views.ViewStates.Gone;
            }

            // Every check in this method only ever sets Gone and none sets Visible, so a row shows
            // only if it is visible after inflation and no check here hides it.
            if (!ViewModel.ShowYoungDriverExcess)
            {
                youngDriverExcessLabel.Visibility = Android.Views.ViewStates.Gone;
                youngDriverExcessValue.Visibility = Android.Views.ViewStates.Gone;
            }

            if (!ViewModel.ShowNonApprovedRepairerExcess)
            {
                nonApprovedRepairerExcessLabel.Visibility = Android.Views.ViewStates.Gone;
                nonApprovedRepairerExcessValue.Visibility = Android.Views.ViewStates.Gone;
            }

            if (!ViewModel.ShowNonApprovedWindscreenRepairExcess)
            {
                nonApprovedWindscreenRepairExcessLabel.Visibility = Android.Views.ViewStates.Gone;
                nonApprovedWindscreenRepairExcessValue.Visibility = Android.Views.ViewStates.Gone;
            }

            if (!ViewModel.ShowNonApprovedWindscreenReplacementExcess)
            {
                nonApprovedWindscreenReplacementExcessLabel.Visibility = Android.Views.ViewStates.Gone;
                nonApprovedWindscreenReplacementExcessValue.Visibility = Android.Views.ViewStates.Gone;
            }

            // Hiding the additional excesses section collapses its header, divider and all three
            // rows, whatever their individual flags say. Either check alone is enough to hide a
            // row.
            if (!ViewModel.ShowAdditionalExcesses)
            {
                // Example: ShowAdditionalExcesses false with ShowYoungDriverExcess true still
                // leaves the young driver row gone, because this block hides it regardless and
                // nothing afterwards sets it back. The optional covers row is outside both groups
                // and is unaffected here.
                divider.Visibility = Android.Views.ViewStates.Gone;
                additionalExcessesLabel.Visibility = Android.Views.ViewStates.Gone;
                additionalExcessesSubHeaderLabel.Visibility = Android.Views.ViewStates.Gone;
                nonApprovedRepairerExcessLabel.Visibility = Android.Views.ViewStates.Gone;
                nonApprovedRepairerExcessValue.Visibility = Android.Views.ViewStates.Gone;
                youngDriverExcessLabel.Visibility = Android.Views.ViewStates.Gone;
                youngDriverExcessValue.Visibility = Android.Views.ViewStates.Gone;
                carTypeExcessLabel.Visibility = Android.Views.ViewStates.Gone;
                carTypeExcessValue.Visibility = Android.Views.ViewStates.Gone;
            }

            // Same for the glass section: the group flag overrides the per-row flags. The sunroof
            // label is hidden only by this group flag.
            if (!ViewModel.ShowGlassExcesses)
            {
                // Example: with ShowGlassExcesses true and only ShowWindscreenRepairExcess false,
                // just the windscreen repair row collapses, and the glass divider, headings, other
                // windscreen rows and sunroof label all remain.
                glassDivider.Visibility = Android.Views.ViewStates.Gone;
                glassClaimExcessesLabel.Visibility = Android.Views.ViewStates.Gone;
                glassClaimExcessesSubHeaderLabel.Visibility = Android.Views.ViewStates.Gone;
                windscreenRepairExcessLabel.Visibility = Android.Views.ViewStates.Gone;
                windscreenRepairExcessValue.Visibility = Android.Views.ViewStates.Gone;
                windscreenReplacementExcessLabel.Visibility = Android.Views.ViewStates.Gone;
                windscreenReplacementExcessValue.Visibility = Android.Views.ViewStates.Gone;
                nonApprovedWindscreenRepairExcessLabel.Visibility = Android.Views.ViewStates.Gone;
                nonApprovedWindscreenRepairExcessValue.Visibility = Android.Views.ViewStates.Gone;
                nonApprovedWindscreenReplacementExcessLabel.Visibility = Android.Views.ViewStates.Gone;
                nonApprovedWindscreenReplacementExcessValue.Visibility = Android.Views.ViewStates.Gone;
                sunroofReplacementExcessLabel.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        #endregion
    }
}
