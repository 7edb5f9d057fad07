/*
 * Carries a fragment's navigation data across recreation. Before state is saved, a non-null
 * NavigationData is written into the bundle as JSON. When the fragment is created from a saved
 * bundle, a fresh TViewModel is built through the container and the data is read back into it.
 */
using Android.OS;
using Bellalin.Mobile.Application.Support.Extensions.Droid;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.ViewModels;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SolsaVia.Droid.Views.Fragments
{
    public abstract class BaseSolsaViaFragment<TViewModel> : BaseFragment<TViewModel> where TViewModel : BaseSolsaViaViewModel
    {
        private const string NavigationDataKey = "navigationData";

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (savedInstanceState != null)
            {
                RestoreFragmentInstance(savedInstanceState);
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            if (ViewModel.NavigationData != null)
            {
                outState.PutString(NavigationDataKey, JsonConvert.SerializeObject(ViewModel.NavigationData));
            }

            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// ViewModel is replaced with a new instance, so only NavigationData survives and other
        /// view-model state starts over. If nothing was stored under the key, NavigationData keeps
        /// the new instance's default.
        /// </summary>
        private void RestoreFragmentInstance(Bundle savedInstanceState)
        {
            var instance = AppContainerProxy.Instance.GetInstance<Bellalin.Mobile.Application.Support.Injection.ILazyConstructor>(null).Construct(typeof(TViewModel));
            ViewModel = (TViewModel)instance;

            if (savedInstanceState.TryGetString(NavigationDataKey, out var navigationDataString))
            {
                ViewModel.NavigationData = JsonConvert.DeserializeObject<IDictionary<string, string>>(navigationDataString);
            }
        }
    }
}
