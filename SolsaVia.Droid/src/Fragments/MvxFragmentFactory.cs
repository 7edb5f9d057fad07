/*
 * Builds the top-level fragments from a view-model type. A static table maps each supported type
 * to a parameterless fragment constructor. CreateFragment pairs the new fragment with a view model
 * built through the injected lazy constructor and gives it the navigation data. AppHelpViewModel
 * and MoreViewModel both map to SettingsView.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using MvvmCross.Platforms.Android.Views.Fragments;
using SolsaVia.Core.ViewModels;
using SolsaVia.Core.ViewModels.Explore;
using SolsaVia.Core.ViewModels.HelpAndInformation;
using SolsaVia.Core.ViewModels.Profile;
using SolsaVia.Core.ViewModels.Settings;
using SolsaVia.Core.ViewModels.Support;
using SolsaVia.Droid.Views.Explore;
using SolsaVia.Droid.Views.HelpAndInformation;
using SolsaVia.Droid.Views.Profile;
using SolsaVia.Droid.Views.Settings;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.ViewModels.Mvx;

namespace SolsaVia.Droid.Views.Fragments
{
    public class MvxFragmentFactory : IMvxFragmentFactory
    {
        private readonly ILazyConstructor _lazyConstructor;

        private static readonly IDictionary<Type, Func<MvxFragment>> ViewModelLookup = new Dictionary<Type, Func<MvxFragment>>
        {
            {typeof(AppHelpViewModel), CreateFragment<SettingsView>},
            {typeof(MoreViewModel), CreateFragment<SettingsView>},
            {typeof(ProfileViewModel), CreateFragment<ProfileView>},
            {typeof(HomeViewModel), CreateFragment<HomeView>},
            {typeof(ExploreViewModel), CreateFragment<ExploreView>}
        };

        public MvxFragmentFactory(ILazyConstructor lazyConstructor)
        {
            _lazyConstructor = lazyConstructor;
        }

        /// <summary>
        /// Unlike SolsaViaFragmentFactory, this creates a new view model for each call from the
        /// type. A null parameters leaves NavigationData null.
        /// </summary>
        public MvxFragment CreateFragment(Type viewModelType, IDictionary<string, string> parameters = null)
        {
            // The lookup is by exact type, so a type not in the table, including a subclass of a
            // listed one, throws ArgumentException.
            if (!ViewModelLookup.TryGetValue(viewModelType, out var fragmentFactory))
                throw new ArgumentException($"Unexpected fragment type encountered");

            var fragment = fragmentFactory();
            // The constructed instance must derive from BaseViewModel, or the cast throws
            // InvalidCastException.
            var viewModel = (BaseViewModel)_lazyConstructor.Construct(viewModelType);
            viewModel.NavigationData = parameters;
            fragment.ViewModel = viewModel;

            return fragment;
        }

        /// <summary>
        /// Used as a method group in the table, so each entry makes a new fragment on every call.
        /// </summary>
        public static MvxFragment CreateFragment<T>() where T : MvxFragment, new()
        {
            return new T();
        } 
    }
}
