using System.Collections.Generic;
using System.ComponentModel;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.ViewModels.Navigation;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    /// <summary>
    /// What the framework (navigator, operations, platform views) needs of any screen's view model.
    /// </summary>
    public interface IBaseViewModel : IMvxViewModel, INotifyPropertyChanged
    {
        IDictionary<string, string> NavigationData { get; set; }

        ISimpleNavigator SimpleNavigator { get; set; }

        ISimplePopupPresenter SimplePopupPresenter { get; set; }

        /// <summary>Runs after NavigationData was replaced on a screen that is already open.</summary>
        void NavigationDataChanged();

        T GetNavigationContext<T>();
    }
}
