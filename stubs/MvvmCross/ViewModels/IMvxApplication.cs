// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using System.Threading.Tasks;

namespace MvvmCross.ViewModels
{
    /// <summary>The app: Initialize runs during setup (registrations, the app start); Startup runs when the app start starts.</summary>
    public interface IMvxApplication
    {
        void Initialize();
        Task Startup();
    }
}
