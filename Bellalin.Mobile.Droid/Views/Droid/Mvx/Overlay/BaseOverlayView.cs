using System;
using Android.OS;
using Android.Views;
using Bellalin.Mobile.ViewModels.Mvx.Overlay;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace Bellalin.Mobile.Views.Droid.Mvx.Overlay
{
    /// <summary>
    /// An overlay (a dialog over the current screen) of a BaseOverlayViewModel: the subclass builds
    /// its view in OnCreateView and hooks its buttons to ButtonPrimaryAction_Click and
    /// ButtonCancelAction_Click, which run the view model's PrimaryCommand / CancelCommand (each
    /// closes the overlay, then runs the action); the first tap wins.
    /// </summary>
    public abstract class BaseOverlayView<TViewModel> : MvxDialogFragment<TViewModel>
        where TViewModel : BaseOverlayViewModel
    {
        private bool _actionTaken;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _actionTaken = false;
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        protected void ButtonPrimaryAction_Click(object sender, EventArgs e)
        {
            if (_actionTaken || ViewModel == null)
                return;
            _actionTaken = true;
            ViewModel.PrimaryCommand.ExecuteAsync();
        }

        protected void ButtonCancelAction_Click(object sender, EventArgs e)
        {
            if (_actionTaken || ViewModel == null)
                return;
            _actionTaken = true;
            ViewModel.CancelCommand.ExecuteAsync();
        }
    }
}
