using System;
using System.Collections.Generic;

namespace Bellalin.Mobile.ViewModels.Navigation
{
    /// <summary>
    /// Which view shows which view model. The platform setup fills it once with its lookup
    /// dictionary (several view models may share one view).
    /// </summary>
    public interface INavigationMap
    {
        void SetMap(IDictionary<Type, Type> viewModelToViewMap);

        /// <summary>Null when the view model type has no registered view.</summary>
        Type GetViewType(Type viewModelType);

        /// <summary>The registered view model type whose simple name is viewModelName.</summary>
        bool TryGetViewModelType(string viewModelName, out Type viewModelType);

        IReadOnlyCollection<Type> ViewModelTypes { get; }
    }
}
