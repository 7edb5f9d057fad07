// Stand-in of androidx.fragment.app.FragmentActivity (host stand-in, plain): an activity with the
// AndroidX fragment manager, moved with the activity's lifecycle.
using System;
using Android.App;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    [Register("androidx/fragment/app/FragmentActivity", DoNotGenerateAcw = true)]
    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager supportFragmentManager;

        public FragmentActivity()
        {
        }

        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FragmentManager SupportFragmentManager
        {
            get
            {
                if (supportFragmentManager == null)
                {
                    supportFragmentManager = new FragmentManager(this);
                    if (LastFragmentStep != null)
                        supportFragmentManager.Dispatch(LastFragmentStep.Value);
                }
                return supportFragmentManager;
            }
        }

        /// <summary>Back: pops the fragment back stack first, else finishes.</summary>
        public override void OnBackPressed()
        {
            if (supportFragmentManager != null && supportFragmentManager.Core.PopBackStack(null, false))
                return;
            base.OnBackPressed();
        }

        internal override void DispatchFragments(FragmentStep step)
        {
            base.DispatchFragments(step);
            supportFragmentManager?.Dispatch(step);
        }

        internal override bool DispatchFragmentsOptionsItemSelected(IMenuItem item)
        {
            if (supportFragmentManager == null)
                return false;
            foreach (var fragment in supportFragmentManager.Core.Fragments)
                if (fragment.HasOptionsMenu && fragment.MenuVisibility && fragment.OnOptionsItemSelected(item))
                    return true;
            return false;
        }

        public virtual void SupportInvalidateOptionsMenu() => InvalidateOptionsMenu();
    }
}
