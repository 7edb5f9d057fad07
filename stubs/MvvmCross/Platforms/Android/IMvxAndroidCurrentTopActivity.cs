// Stand-in of MvvmCross (small working replacement): the Android side's tracking of the activity on top.
using Android.App;

namespace MvvmCross.Platforms.Android
{
    /// <summary>The activity the user sees now (the last one created, started or resumed that is still alive); null when none is.</summary>
    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }
}
