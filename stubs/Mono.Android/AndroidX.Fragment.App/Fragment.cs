// Stand-in of androidx.fragment.app.Fragment, DialogFragment, FragmentManager and FragmentTransaction
// (host stand-in, plain), on the shared fragment machinery (Android.App/FragmentCore.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.OS;
using Android.App;
using Android.Runtime;

namespace AndroidX.Fragment.App
{
    [Register("androidx/fragment/app/Fragment", DoNotGenerateAcw = true)]
    public class Fragment : FragmentBase
    {
        public Fragment()
        {
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FragmentActivity Activity => HostActivity as FragmentActivity;

        public FragmentActivity RequireActivity() => Activity ?? throw new InvalidOperationException("Fragment " + this + " not attached to an activity.");

        public FragmentManager ParentFragmentManager => FragmentManager ?? throw new InvalidOperationException("Fragment " + this + " not associated with a fragment manager.");

        public View RequireView() => View ?? throw new InvalidOperationException("Fragment " + this + " did not return a View from OnCreateView() or this was called before OnCreateView().");

        /// <summary>
        /// A new wrapper is made on each read; Equals and GetHashCode compare the shared core, so
        /// two reads compare equal though they are different objects, unlike the real single
        /// instance.
        /// </summary>
        public FragmentManager FragmentManager => Manager == null ? null : new FragmentManager(Manager);

        public FragmentManager ChildFragmentManager => new FragmentManager(Children);

        /// <summary>
        /// Always null here, even for a nested fragment, whose parent the real Fragment returns.
        /// </summary>
        public Fragment ParentFragment => null;
    }

    [Register("androidx/fragment/app/DialogFragment", DoNotGenerateAcw = true)]
    public class DialogFragment : Fragment
    {
        public DialogFragment()
        {
            DialogLogic = new DialogFragmentLogic(this, b => OnCreateDialog(b));
        }

        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            DialogLogic = new DialogFragmentLogic(this, b => OnCreateDialog(b));
        }

        public Dialog Dialog => DialogLogic.Dialog;

        public bool Cancelable
        {
            get => DialogLogic.Cancelable;
            set => DialogLogic.SetCancelable(value);
        }

        public bool ShowsDialog
        {
            get => DialogLogic.ShowsDialog;
            set => DialogLogic.ShowsDialog = value;
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(RequireContext());

        public Dialog RequireDialog() => Dialog ?? throw new InvalidOperationException("DialogFragment " + this + " does not have a Dialog.");

        public virtual void Show(FragmentManager manager, string tag) => DialogLogic.Show(manager.Core, tag, false);

        public virtual int Show(FragmentTransaction transaction, string tag)
        {
            transaction.Add(this, tag);
            return transaction.Commit();
        }

        public void ShowNow(FragmentManager manager, string tag) => DialogLogic.Show(manager.Core, tag, true);

        public virtual void Dismiss() => DialogLogic.Dismiss(false);

        public virtual void DismissAllowingStateLoss() => DialogLogic.Dismiss(true);
    }

    [Register("androidx/fragment/app/FragmentManager", DoNotGenerateAcw = true)]
    public class FragmentManager : Java.Lang.Object
    {
        internal readonly FragmentManagerCore Core;

        internal FragmentManager(FragmentActivity activity)
        {
            Core = new FragmentManagerCore(activity, null);
        }

        internal FragmentManager(FragmentManagerCore core)
        {
            Core = core;
        }

        internal void Dispatch(FragmentStep step) => Core.Dispatch(step);

        internal bool PopBackStackImmediate() => Core.PopBackStack(null, false);

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(Core.Begin());

        public bool ExecutePendingTransactions() => Core.ExecutePending();

        public Fragment FindFragmentById(int id) => Core.FindById(id) as Fragment;

        public Fragment FindFragmentByTag(string tag) => Core.FindByTag(tag) as Fragment;

        /// <summary>Xamarin's typed lookup.</summary>
        public T FindFragmentById<T>(int id) where T : Fragment => FindFragmentById(id) as T;

        /// <summary>Xamarin's typed lookup.</summary>
        public T FindFragmentByTag<T>(string tag) where T : Fragment => FindFragmentByTag(tag) as T;

        public IList<Fragment> Fragments => Core.Fragments.OfType<Fragment>().ToList();

        public int BackStackEntryCount => Core.BackStackEntryCount;

        public void PopBackStack() => new Handler(Looper.MainLooper).Post(() => Core.PopBackStack(null, false));

        public bool PopBackStackImmediate(string name, int flags) => Core.PopBackStack(name, (flags & 1) != 0);

        public bool IsDestroyed => Core.Activity?.IsDestroyed ?? true;

        /// <summary>
        /// Always false, where the real manager reports true once its state is saved, so
        /// CommitAllowingStateLoss acts like Commit.
        /// </summary>
        public bool IsStateSaved => false;

        /// <summary>
        /// The listener is wrapped in a fresh handler, so it cannot be removed again, unlike the
        /// real manager's remove call.
        /// </summary>
        public void AddOnBackStackChangedListener(IOnBackStackChangedListener listener) => Core.BackStackChanged += (s, e) => listener.OnBackStackChanged();

        public event EventHandler BackStackChanged
        {
            add => Core.BackStackChanged += value;
            remove => Core.BackStackChanged -= value;
        }

        [Register("androidx/fragment/app/FragmentManager$OnBackStackChangedListener", "", "AndroidX.Fragment.App.FragmentManager/IOnBackStackChangedListenerInvoker")]
        public interface IOnBackStackChangedListener : IJavaObject
        {
            void OnBackStackChanged();
        }

        public override bool Equals(object obj) => obj is FragmentManager other && other.Core == Core;

        public override int GetHashCode() => Core.GetHashCode();
    }

    [Register("androidx/fragment/app/FragmentTransaction", DoNotGenerateAcw = true)]
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManagerCore.Record record;

        internal FragmentTransaction(FragmentManagerCore.Record record)
        {
            this.record = record;
        }

        public FragmentTransaction Add(Fragment fragment, string tag) { record.Add(0, fragment, tag); return this; }
        public FragmentTransaction Add(int containerViewId, Fragment fragment) { record.Add(containerViewId, fragment, null); return this; }
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) { record.Add(containerViewId, fragment, tag); return this; }
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) { record.Replace(containerViewId, fragment, null); return this; }
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) { record.Replace(containerViewId, fragment, tag); return this; }
        public FragmentTransaction Remove(Fragment fragment) { record.Remove(fragment); return this; }
        public FragmentTransaction Hide(Fragment fragment) { record.Hide(fragment); return this; }
        public FragmentTransaction Show(Fragment fragment) { record.Show(fragment); return this; }
        public FragmentTransaction Detach(Fragment fragment) { record.Detach(fragment); return this; }
        public FragmentTransaction Attach(Fragment fragment) { record.Attach(fragment); return this; }
        public FragmentTransaction AddToBackStack(string name) { record.AddToBackStack = true; record.Name = name; return this; }
        /// <summary>
        /// These setters ignore their arguments here; the real transaction records animations,
        /// transition, reordering and the primary navigation fragment.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;
        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;
        public FragmentTransaction SetTransition(int transit) => this;
        public FragmentTransaction SetReorderingAllowed(bool reorderingAllowed) => this;
        public FragmentTransaction SetPrimaryNavigationFragment(Fragment fragment) => this;
        public int Commit() => record.Commit();
        public int CommitAllowingStateLoss() => record.Commit();
        public void CommitNow() => record.CommitNow();
        public void CommitNowAllowingStateLoss() => record.CommitNow();
    }
}
