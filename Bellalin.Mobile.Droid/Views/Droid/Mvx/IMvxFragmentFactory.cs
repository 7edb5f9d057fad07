using System;
using Bellalin.Mobile.Application.Support.Injection;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace Bellalin.Mobile.Views.Droid.Mvx
{
    /// <summary>Makes the page (fragment) of a view model type, with a new view model of that type.</summary>
    public interface IMvxFragmentFactory
    {
        /// <summary>False (fragment null) when no fragment view is registered for viewModelType.</summary>
        bool TryCreateFragment(Type viewModelType, out MvxFragment fragment);
    }

    /// <summary>
    /// The view registered for the view model type (IMvxViewsContainer), when it is a fragment,
    /// created with a view model built by the container (ILazyConstructor).
    /// </summary>
    public class MvxViewModelFragmentFactory : IMvxFragmentFactory
    {
        private readonly IMvxViewsContainer _viewsContainer;
        private readonly ILazyConstructor _lazyConstructor;

        public MvxViewModelFragmentFactory(IMvxViewsContainer viewsContainer, ILazyConstructor lazyConstructor)
        {
            _viewsContainer = viewsContainer ?? throw new ArgumentNullException(nameof(viewsContainer));
            _lazyConstructor = lazyConstructor ?? throw new ArgumentNullException(nameof(lazyConstructor));
        }

        public bool TryCreateFragment(Type viewModelType, out MvxFragment fragment)
        {
            fragment = null;
            if (viewModelType == null)
                return false;

            Type viewType;
            try
            {
                viewType = _viewsContainer.GetViewType(viewModelType);
            }
            catch (MvvmCross.Exceptions.MvxException)
            {
                return false;
            }

            if (viewType == null || !typeof(MvxFragment).IsAssignableFrom(viewType) || viewType.IsAbstract)
                return false;

            var created = (MvxFragment)Activator.CreateInstance(viewType);
            created.ViewModel = (IMvxViewModel)_lazyConstructor.Construct(viewModelType);
            fragment = created;
            return true;
        }
    }
}
