using System;
using System.Collections.Generic;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Navigation
{
    /// <summary>
    /// Keeps the view models of the open screens, oldest first. The navigator adds what it opens and
    /// removes what it closes; a view model whose view is destroyed for good (the user went back)
    /// removes itself.
    /// </summary>
    public interface INavigationMonitor
    {
        IReadOnlyList<IMvxViewModel> OpenViewModels { get; }

        /// <summary>The most recently opened view model still open, or null.</summary>
        IMvxViewModel Current { get; }

        event EventHandler NavigationChanged;

        void Opened(IMvxViewModel viewModel);

        void Closed(IMvxViewModel viewModel);

        /// <summary>Forgets every open view model (a new root is about to be shown).</summary>
        void ClearAll();

        /// <summary>The most recently opened view model of exactly this type, or null.</summary>
        IMvxViewModel FindLast(Type viewModelType);

        bool IsOpen(IMvxViewModel viewModel);
    }
}
