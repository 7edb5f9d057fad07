// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using System;
using System.Collections.Generic;
using MvvmCross.ViewModels;

namespace MvvmCross.Views
{
    /// <summary>Which view type shows which view model type (several view models may share a view).</summary>
    public interface IMvxViewsContainer
    {
        void Add(Type viewModelType, Type viewType);
        void Add<TViewModel, TView>() where TViewModel : IMvxViewModel;
        void AddAll(IDictionary<Type, Type> viewModelViewLookup);

        /// <summary>Throws an MvxException when no view is registered for the view model type.</summary>
        Type GetViewType(Type viewModelType);
    }
}
