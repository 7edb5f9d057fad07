using Android.Content;
using Android.Views;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements.Details
{
    /// <summary>
    /// Makes the Android view that shows one element view model, already set up with it.
    /// </summary>
    public interface IDroidElementViewFactory
    {
        View CreateView(Context context, ElementViewModel element);
    }
}
