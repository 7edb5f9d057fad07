using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Navigation
{
    /// <summary>
    /// Navigation between screens by view model type. The navigation data (usually a navigation data
    /// object passed through EncodeIntoDictionary) becomes the new view model's NavigationData before
    /// its view is created. The returned tasks end when the presenter has carried out the request.
    /// </summary>
    public interface ISimpleNavigator
    {
        /// <summary>Pushes a new screen on top of the current one.</summary>
        Task NavigateTo<TViewModel>(IDictionary<string, string> navigationData = null)
            where TViewModel : IMvxViewModel;

        /// <summary>
        /// Pushes a new screen for the view model whose type has this simple name (a registered
        /// view model first, then any view model type in the loaded assemblies).
        /// </summary>
        Task NavigateTo(string viewModelName, IDictionary<string, string> navigationData = null);

        /// <summary>Shows a new screen and removes every other one, so back leaves the app.</summary>
        Task NavigateToRoot<TViewModel>(IDictionary<string, string> navigationData = null)
            where TViewModel : IMvxViewModel;

        /// <summary>
        /// Shows a screen modally over the current one. With addNavigationStack the modal gets its
        /// own navigation stack (its own toolbar and back handling).
        /// </summary>
        Task NavigateToModal<TViewModel>(IDictionary<string, string> navigationData = null, bool addNavigationStack = false)
            where TViewModel : IMvxViewModel;

        /// <summary>Shows a screen as an overlay that partly covers the current one.</summary>
        Task NavigateToOverlay<TViewModel>(IDictionary<string, string> navigationData = null)
            where TViewModel : IMvxViewModel;

        /// <summary>Replaces the current screen with a new one, so back skips the current one.</summary>
        Task NavigateToAndPop<TViewModel>(IDictionary<string, string> navigationData = null)
            where TViewModel : IMvxViewModel;

        /// <summary>
        /// Goes back to the most recent screen of this type still open, closing every screen above it
        /// (its NavigationData is replaced when navigationData is not null, and NavigationDataChanged
        /// runs); pushes a new one when none is open.
        /// </summary>
        Task NavigateBackToOrNew<TViewModel>(IDictionary<string, string> navigationData = null)
            where TViewModel : IMvxViewModel;

        /// <summary>Closes the current screen, then runs onPopped (if any).</summary>
        Task Pop(Action onPopped = null, bool animated = false);
    }
}
