/*
 * Wraps an existing view model in its matching tab fragment. The static table maps the view
 * model's runtime type to a parameterless fragment constructor. CreateFragment attaches the
 * caller's instance after replacing its NavigationData with parameters.
 */
using System;
using System.Collections.Generic;
using MvvmCross.ViewModels;
using MvvmCross.Platforms.Android.Views.Fragments;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline.Tabs;
using SolsaVia.Droid.Views.Products.Detail.Motor.BellalinOnline.Tabs;
using SolsaVia.Core.ViewModels.MyDrive.Detail;
using SolsaVia.Droid.Views.MyDrive.Detail;

namespace SolsaVia.Droid.Views.Fragments
{
    public class SolsaViaFragmentFactory : ISolsaViaFragmentFactory
    {
        private static readonly IDictionary<Type, Func<MvxFragment>> ViewModelLookup = new Dictionary<Type, Func<MvxFragment>>
        {
            {typeof(BellalinOnlineMotorDetailTabViewModel), CreateFragment<BellalinOnlineMotorDetailTabView>},
            {typeof(BellalinOnlineMotorManageTabViewModel), CreateFragment<BellalinOnlineMotorManageTabView>},
            {typeof(MyDriveScoreTabViewModel), CreateFragment<MyDriveScoreTabView>},
            {typeof(MyDriveJourneysTabViewModel), CreateFragment<MyDriveJourneysTabView>},
            {typeof(MyDriveInsightsTabViewModel), CreateFragment<MyDriveInsightsTabView>}
        };

        public MvxFragment CreateFragment(BaseViewModel viewModel, IDictionary<string, string> parameters = null)
        {
            // GetType gives the exact runtime type, so subclasses of listed types are not found
            // and throw ArgumentException. A null viewModel throws NullReferenceException here.
            if (!ViewModelLookup.TryGetValue(viewModel.GetType(), out var fragmentFactory))
                throw new ArgumentException($"Unexpected fragment type encountered");

            var fragment = fragmentFactory();
            // NavigationData is always overwritten, so calling without parameters clears any
            // navigation data the view model already had.
            viewModel.NavigationData = parameters;
            fragment.ViewModel = viewModel;

            return fragment;
        }

        private static MvxFragment CreateFragment<T>() where T : MvxFragment, new()
        {
            return new T();
        } 
    }
}
