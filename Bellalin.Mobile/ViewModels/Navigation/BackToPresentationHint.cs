using System;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Navigation
{
    /// <summary>
    /// Go back to the screen of TargetViewModel, closing every screen above it.
    /// </summary>
    public class BackToPresentationHint : MvxPresentationHint
    {
        public BackToPresentationHint(IMvxViewModel targetViewModel)
        {
            TargetViewModel = targetViewModel ?? throw new ArgumentNullException(nameof(targetViewModel));
        }

        public IMvxViewModel TargetViewModel { get; }
    }
}
