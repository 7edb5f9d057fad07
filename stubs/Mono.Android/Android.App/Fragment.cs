// Stand-in of android.app.Fragment, DialogFragment and FragmentManager (host stand-in, plain): the platform fragments, on the shared fragment machinery (FragmentCore.cs).
using System;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/Fragment", DoNotGenerateAcw = true)]
    public class Fragment : FragmentBase
    {
        public Fragment()
        {
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Activity Activity => HostActivity;
    }

    [Register("android/app/DialogFragment", DoNotGenerateAcw = true)]
    public class DialogFragment : Fragment
    {
        public DialogFragment()
        {
            DialogLogic = new DialogFragmentLogic(this, b => OnCreateDialog(b));
        }

        public Dialog Dialog => DialogLogic.Dialog;

        public bool Cancelable
        {
            get => DialogLogic.Cancelable;
            set => DialogLogic.SetCancelable(value);
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public virtual void Show(FragmentManager manager, string tag) => DialogLogic.Show(manager.Core, tag, false);

        /// <summary>
        /// Removes the fragment at once in this stub, while the platform commits the removal as a
        /// pending transaction.
        /// </summary>
        public virtual void DismissAllowingStateLoss() => DialogLogic.Dismiss(true);
    }

    [Register("android/app/FragmentManager", DoNotGenerateAcw = true)]
    public class FragmentManager : Java.Lang.Object
    {
        internal readonly FragmentManagerCore Core;

        internal FragmentManager(Activity activity)
        {
            Core = new FragmentManagerCore(activity, null);
        }

        internal FragmentManager(FragmentManagerCore core)
        {
            Core = core;
        }

        internal void Dispatch(FragmentStep step) => Core.Dispatch(step);

        internal bool PopBackStackImmediate() => Core.PopBackStack(null, false);

        public bool ExecutePendingTransactions() => Core.ExecutePending();

        public Fragment FindFragmentByTag(string tag) => Core.FindByTag(tag) as Fragment;

        /// <summary>Xamarin's typed lookup.</summary>
        public T FindFragmentByTag<T>(string tag) where T : Fragment => FindFragmentByTag(tag) as T;
    }
}
