// Stand-in of MvvmCross (small working replacement): what a view is to MvvmCross (its view model and data context).
using MvvmCross.Binding.BindingContext;
using MvvmCross.ViewModels;

namespace MvvmCross.Views
{
    /// <summary>A view showing a view model; DataContext is the view model (the binding context's data context).</summary>
    public interface IMvxView
    {
        IMvxViewModel ViewModel { get; set; }
        object DataContext { get; set; }
    }

    public interface IMvxView<TViewModel> : IMvxView where TViewModel : class, IMvxViewModel
    {
        new TViewModel ViewModel { get; set; }
    }
}

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>An Android view (activity or fragment) of MvvmCross: a view with a binding context.</summary>
    public interface IMvxAndroidView : MvvmCross.Views.IMvxView, IMvxBindingContextOwner
    {
    }
}
