/*
 * Portrait activity with no toolbar that gives its layout's main and static collection views to
 * the base element view. It keeps the base class's element view factory.
 */
using Android.App;
using Android.Content.PM;
using SolsaVia.Core.ViewModels.Account.Recovery;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using Bellalin.Mobile.Presentation.Droid.Elements;

namespace SolsaVia.Droid.Views.Account.Recovery
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    // ReSharper disable once UnusedType.Global
    public class UsernameRecoveryReminderView : ElementBasedView<UsernameRecoveryReminderViewModel>
    {
        protected override int LayoutId => Resource.Layout.UsernameRecoveryReminder;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // Index 0 takes the main holder and index 1 the static holder; each lookup yields null
            // if the layout lacks that id.
            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.ElementsHolder);
            controlsModel.ElementsHolders[1] = FindViewById<ElementCollectionView>(Resource.Id.StaticElementsHolder);
        }
    }
}
