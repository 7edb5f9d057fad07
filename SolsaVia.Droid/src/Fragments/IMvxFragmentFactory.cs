/*
 * Contract for building an MvvmCross fragment from a view model type, with optional string
 * parameters that default to null.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace SolsaVia.Droid.Views.Fragments
{
    public interface IMvxFragmentFactory
    {
        MvxFragment CreateFragment(Type viewModelType, IDictionary<string, string> parameters = null);
    }
}
