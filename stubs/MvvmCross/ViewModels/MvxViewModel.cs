// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using System.Threading.Tasks;

namespace MvvmCross.ViewModels
{
    /// <summary>Base view model: property change notification and empty lifecycle methods to override.</summary>
    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        protected MvxViewModel() { }

        /// <summary>The running or finished Initialize, set by navigation.</summary>
        public Task InitializeTask { get; set; }

        public virtual void ViewCreated() { }
        public virtual void ViewAppearing() { }
        public virtual void ViewAppeared() { }
        public virtual void ViewDisappearing() { }
        public virtual void ViewDisappeared() { }
        public virtual void ViewDestroy(bool viewFinishing = true) { }

        public virtual void Prepare() { }
        public virtual Task Initialize() => Task.CompletedTask;
    }

    /// <summary>A view model navigated to with a parameter: Prepare(parameter) runs after Prepare().</summary>
    public abstract class MvxViewModel<TParameter> : MvxViewModel, IMvxViewModel<TParameter>
    {
        public abstract void Prepare(TParameter parameter);
    }
}
