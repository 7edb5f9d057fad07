// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using MvvmCross.IoC;

namespace MvvmCross
{
    /// <summary>Static entry point: the current IoC provider (one is created on first use if setup has not made one).</summary>
    public static class Mvx
    {
        public static IMvxIoCProvider IoCProvider => MvxIoCProvider.Instance ?? MvxIoCProvider.Initialize();
    }
}
