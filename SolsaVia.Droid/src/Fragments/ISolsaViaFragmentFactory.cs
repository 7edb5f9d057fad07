/*
 * Contract for building an MvvmCross fragment from an existing view model instance, with optional
 * string parameters that default to null.
 */
using Bellalin.Mobile.ViewModels.Mvx;
using MvvmCross.Platforms.Android.Views.Fragments;
using System.Collections.Generic;

namespace SolsaVia.Droid.Views.Fragments
{
    public interface ISolsaViaFragmentFactory
    {
        MvxFragment CreateFragment(BaseViewModel viewModel, IDictionary<string, string> parameters = null);
    }
}
