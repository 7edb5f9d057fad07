// Stand-in of MvvmCross (small working replacement): the Android application context the setup runs in.
using Android.Content;

namespace MvvmCross.Platforms.Android
{
    public interface IMvxAndroidGlobals
    {
        /// <summary>The Application (a Context) the setup was started with.</summary>
        Context ApplicationContext { get; }
    }

    public class MvxAndroidGlobals : IMvxAndroidGlobals
    {
        public MvxAndroidGlobals(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        public Context ApplicationContext { get; }
    }
}
