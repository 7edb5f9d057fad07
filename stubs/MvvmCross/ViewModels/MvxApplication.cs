// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using System.Threading.Tasks;

namespace MvvmCross.ViewModels
{
    public class MvxApplication : IMvxApplication
    {
        public virtual void Initialize() { }

        public virtual Task Startup() => Task.CompletedTask;

        /// <summary>The app start will navigate to TViewModel.</summary>
        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
            => Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IMvxAppStart, MvxAppStart<TViewModel>>();

        protected void RegisterAppStart(IMvxAppStart appStart)
            => Mvx.IoCProvider.RegisterSingleton(appStart);

        /// <summary>The app start is a TMvxAppStart, built by the IoC provider when first resolved.</summary>
        protected void RegisterCustomAppStart<TMvxAppStart>() where TMvxAppStart : class, IMvxAppStart
            => Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IMvxAppStart, TMvxAppStart>();
    }
}
