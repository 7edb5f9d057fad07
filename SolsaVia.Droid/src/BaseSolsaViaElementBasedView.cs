using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels;

namespace SolsaVia.Droid.Views
{
    /// <summary>
    /// Base for element views whose view model derives from BaseSolsaViaElementBasedViewModel.
    /// </summary>
    public abstract class BaseSolsaViaElementBasedView<TViewModel> : ElementBasedView<TViewModel>
        where TViewModel : BaseSolsaViaElementBasedViewModel
    {
    }
}
