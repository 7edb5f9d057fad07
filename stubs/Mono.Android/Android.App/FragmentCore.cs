// The fragment machinery shared by android.app.Fragment and androidx.fragment.app.Fragment (host
// stand-in, plain): a fragment's lifecycle following its manager's host, its view put into its
// container view, transactions (add, replace, remove, show/hide, back stack) and dialog fragments.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
    /// <summary>Common base of both fragment kinds (stand-in only; code uses Android.App.Fragment
    /// or AndroidX.Fragment.App.Fragment).</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class FragmentBase : Java.Lang.Object
    {
        internal const int Initializing = 0, Created = 1, ViewCreated = 2, Started = 3, Resumed = 4;

        internal FragmentManagerCore Manager;
        internal FragmentManagerCore ChildCore;
        internal Activity HostActivity;
        internal int State;
        internal int ContainerId;
        internal ViewGroup ContainerView;
        internal string TagValue;
        internal bool RemovingFlag;
        internal bool HiddenFlag;
        internal bool DetachedFlag;
        internal bool InLayout;
        /// <summary>A dialog fragment's dialog (its view goes to the dialog, not a container); null for other fragments.</summary>
        internal DialogFragmentLogic DialogLogic;
        /// <summary>Called once when the view is next created (what a FragmentLifecycleCallbacks'
        /// onFragmentViewCreated does for ViewPager2's adapter).</summary>
        internal Action<View> ViewCreatedOnce;
        Bundle savedState;
        View view;

        protected FragmentBase()
        {
        }

        protected FragmentBase(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public View View => view;

        public Bundle Arguments { get; set; }

        public string Tag => TagValue;

        public int Id => ContainerId;

        public bool IsAdded => Manager != null && !RemovingFlag;

        public bool IsDetached => DetachedFlag;

        public bool IsRemoving => RemovingFlag;

        public bool IsHidden => HiddenFlag;

        public bool IsResumed => State >= Resumed;

        public bool IsVisible => IsAdded && !HiddenFlag && view != null && State >= Started;

        public bool IsInLayout => InLayout;

        public bool RetainInstance { get; set; }

        public bool UserVisibleHint { get; set; } = true;

        public bool HasOptionsMenu { get; private set; }

        public bool MenuVisibility { get; private set; } = true;

        public Context Context => HostActivity;

        public Context RequireContext() => HostActivity ?? throw new InvalidOperationException("Fragment " + this + " not attached to a context.");

        public Resources Resources => RequireContext().Resources;

        public LayoutInflater LayoutInflater => LayoutInflater.From(RequireContext());

        public string GetString(int resId) => Resources.GetString(resId);

        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        /// <summary>
        /// This stub only stores the flag, while the platform also asks the host to rebuild its
        /// options menu.
        /// </summary>
        public void SetHasOptionsMenu(bool hasMenu) => HasOptionsMenu = hasMenu;

        public void SetMenuVisibility(bool menuVisible) => MenuVisibility = menuVisible;

        public void StartActivity(Intent intent) => RequireContext().StartActivity(intent);

        public void StartActivityForResult(Intent intent, int requestCode) => (HostActivity ?? throw new InvalidOperationException("Fragment not attached")).StartActivityForResult(intent, requestCode);

        /// <summary>
        /// Does nothing when not attached in this stub, while the platform throws an
        /// IllegalStateException.
        /// </summary>
        public void RequestPermissions(string[] permissions, int requestCode) => HostActivity?.RequestPermissions(permissions, requestCode);

        // ------------------------------------------------------------ lifecycle callbacks

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnViewStateRestored(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnHiddenChanged(bool hidden)
        {
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        public virtual void OnPrepareOptionsMenu(IMenu menu)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }

        // ------------------------------------------------------------ what the manager runs

        internal FragmentManagerCore Children => ChildCore ?? (ChildCore = new FragmentManagerCore(null, this));

        internal void MoveTo(int target)
        {
            while (State < target)
            {
                switch (State)
                {
                    case Initializing:
                        HostActivity = Manager.Activity;
                        OnAttach(HostActivity);
                        OnCreate(savedState);
                        State = Created;
                        ChildCore?.Move(Created);
                        break;
                    case Created:
                        CreateView();
                        State = ViewCreated;
                        ChildCore?.Move(ViewCreated);
                        break;
                    case ViewCreated:
                        OnStart();
                        State = Started;
                        DialogLogic?.Started();
                        ChildCore?.Move(Started);
                        break;
                    case Started:
                        OnResume();
                        State = Resumed;
                        ChildCore?.Move(Resumed);
                        break;
                }
            }
            while (State > target)
            {
                switch (State)
                {
                    case Resumed:
                        ChildCore?.Move(Started);
                        OnPause();
                        State = Started;
                        break;
                    case Started:
                        ChildCore?.Move(ViewCreated);
                        OnStop();
                        DialogLogic?.Stopped();
                        State = ViewCreated;
                        break;
                    case ViewCreated:
                        ChildCore?.Move(Created);
                        OnDestroyView();
                        DialogLogic?.ViewDestroyed();
                        if (view != null && ContainerView != null)
                            ContainerView.RemoveView(view);
                        view = null;
                        ContainerView = null;
                        State = Created;
                        break;
                    case Created:
                        ChildCore?.Move(Initializing);
                        OnDestroy();
                        OnDetach();
                        State = Initializing;
                        HostActivity = null;
                        break;
                }
            }
        }

        void CreateView()
        {
            var inflater = LayoutInflater.From(Manager.Activity);
            ContainerView = ContainerId == 0 ? null : Manager.FindContainer(ContainerId);
            if (ContainerId != 0 && ContainerView == null && DialogLogic == null)
                throw new ArgumentException($"No view found for id 0x{ContainerId:x} ({Android.Util.ResourceLookup.NameOfId(ContainerId)}) for fragment {GetType().Name}");
            view = OnCreateView(inflater, ContainerView, savedState);
            if (view != null)
            {
                if (ContainerView != null)
                {
                    ContainerView.AddView(view);
                    if (HiddenFlag)
                        view.Visibility = ViewStates.Gone;
                }
                OnViewCreated(view, savedState);
                ViewCreatedOnce?.Invoke(view);
                ViewCreatedOnce = null;
            }
            DialogLogic?.ViewCreated();
            OnActivityCreated(savedState);
            OnViewStateRestored(savedState);
        }

        internal void SetHidden(bool hidden)
        {
            if (HiddenFlag == hidden)
                return;
            HiddenFlag = hidden;
            if (view != null && ContainerView != null)
                view.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            OnHiddenChanged(hidden);
        }

        internal void SaveState(Bundle outState)
        {
            OnSaveInstanceState(outState);
            savedState = outState;
        }

        public override string ToString() => GetType().Name + "{" + (TagValue ?? string.Empty) + (ContainerId != 0 ? " id=0x" + ContainerId.ToString("x") : string.Empty) + "}";
    }

    /// <summary>What a dialog fragment does, for both fragment kinds.</summary>
    internal sealed class DialogFragmentLogic
    {
        readonly FragmentBase fragment;
        readonly Func<Bundle, Dialog> onCreateDialog;

        public DialogFragmentLogic(FragmentBase fragment, Func<Bundle, Dialog> onCreateDialog)
        {
            this.fragment = fragment;
            this.onCreateDialog = onCreateDialog;
        }

        public Dialog Dialog;
        public bool ShowsDialog = true;
        public bool Cancelable = true;
        public bool Dismissed;

        public void SetCancelable(bool cancelable)
        {
            Cancelable = cancelable;
            Dialog?.SetCancelable(cancelable);
        }

        public void ViewCreated()
        {
            if (!ShowsDialog)
                return;
            Dialog = onCreateDialog(null);
            if (Dialog == null)
                return;
            Dialog.SetCancelable(Cancelable);
            if (fragment.View != null)
                Dialog.SetContentView(fragment.View);
            Dialog.OwnerActivity = fragment.HostActivity;
            Dialog.DismissEvent += (s, e) =>
            {
                if (!Dismissed && fragment.Manager != null)
                    Dismiss(true);
            };
        }

        public void Started()
        {
            if (Dialog != null)
            {
                Dialog.SetCancelable(Cancelable);
                Dialog.Show();
            }
        }

        public void Stopped() => Dialog?.Hide();

        public void ViewDestroyed()
        {
            if (Dialog == null)
                return;
            Dismissed = true;
            Dialog.Dismiss();
            Dialog = null;
        }

        public void Dismiss(bool allowStateLoss)
        {
            if (Dismissed)
                return;
            Dismissed = true;
            Dialog?.Dismiss();
            var manager = fragment.Manager;
            if (manager != null)
            {
                var transaction = manager.Begin();
                transaction.Remove(fragment);
                transaction.CommitNow();
            }
        }

        public void Show(FragmentManagerCore manager, string tag, bool now)
        {
            Dismissed = false;
            var transaction = manager.Begin();
            transaction.Add(0, fragment, tag);
            if (now)
                transaction.CommitNow();
            else
                transaction.Commit();
        }
    }

    /// <summary>A fragment manager's work, for both fragment kinds.</summary>
    internal sealed class FragmentManagerCore
    {
        readonly Activity activity;
        readonly FragmentBase parent;
        readonly List<FragmentBase> added = new List<FragmentBase>();
        readonly List<Record> backStack = new List<Record>();
        readonly List<Record> pending = new List<Record>();
        int hostState;
        bool executing;

        public FragmentManagerCore(Activity activity, FragmentBase parent)
        {
            this.activity = activity;
            this.parent = parent;
            if (parent != null)
                hostState = parent.State;
        }

        public Activity Activity => activity ?? parent?.HostActivity;

        public IReadOnlyList<FragmentBase> Fragments => added.ToList();

        public int BackStackEntryCount => backStack.Count;

        public IReadOnlyList<string> BackStackNames => backStack.Select(r => r.Name).ToList();

        public event EventHandler BackStackChanged;

        public ViewGroup FindContainer(int id)
        {
            if (parent != null)
                return parent.View?.FindViewById(id) as ViewGroup;
            return activity?.FindViewById(id) as ViewGroup;
        }

        public FragmentBase FindById(int id) =>
            added.LastOrDefault(f => f.ContainerId == id)
            ?? backStack.SelectMany(r => r.Ops).Select(o => o.Fragment).LastOrDefault(f => f.ContainerId == id && f.Manager == this);

        public FragmentBase FindByTag(string tag) =>
            tag == null ? null : added.LastOrDefault(f => f.TagValue == tag)
            ?? backStack.SelectMany(r => r.Ops).Select(o => o.Fragment).LastOrDefault(f => f.TagValue == tag && f.Manager == this);

        public Record Begin() => new Record(this);

        /// <summary>The host moved: every added fragment follows (up to where it may go).</summary>
        public void Move(int state)
        {
            hostState = state;
            if (state >= FragmentBase.Started)
                ExecutePending();
            foreach (var fragment in added.ToList())
                fragment.MoveTo(Target(fragment));
        }

        public void Dispatch(FragmentStep step)
        {
            switch (step)
            {
                case FragmentStep.Create: Move(FragmentBase.Created); break;
                case FragmentStep.ActivityCreated: Move(FragmentBase.ViewCreated); break;
                case FragmentStep.Start: Move(FragmentBase.Started); break;
                case FragmentStep.Resume: Move(FragmentBase.Resumed); break;
                case FragmentStep.Pause: Move(FragmentBase.Started); break;
                case FragmentStep.Stop: Move(FragmentBase.ViewCreated); break;
                case FragmentStep.Destroy:
                    Move(FragmentBase.Initializing);
                    foreach (var f in added.ToList())
                        f.Manager = null;
                    added.Clear();
                    break;
            }
        }

        int Target(FragmentBase fragment) => fragment.DetachedFlag ? Math.Min(hostState, FragmentBase.Created) : hostState;

        internal void Enqueue(Record record)
        {
            pending.Add(record);
            new Handler(Looper.MainLooper).Post(() => ExecutePending());
        }

        public bool ExecutePending()
        {
            if (executing)
                return false;
            var ran = false;
            executing = true;
            try
            {
                while (pending.Count > 0)
                {
                    var record = pending[0];
                    pending.RemoveAt(0);
                    Run(record, false);
                    ran = true;
                }
            }
            finally
            {
                executing = false;
            }
            return ran;
        }

        internal void Run(Record record, bool reverse)
        {
            var ops = reverse ? Enumerable.Reverse(record.Ops).ToList() : record.Ops;
            foreach (var op in ops)
            {
                var f = op.Fragment;
                var kind = reverse ? Inverse(op.Kind) : op.Kind;
                switch (kind)
                {
                    case OpKind.Add:
                        // Adding a fragment that is already added just moves it again in this
                        // stub, while the platform throws an IllegalStateException.
                        if (!added.Contains(f))
                        {
                            if (f.Manager != null && f.Manager != this)
                                throw new InvalidOperationException("Fragment already added to another manager: " + f);
                            f.Manager = this;
                            f.ContainerId = op.ContainerId;
                            if (op.Tag != null)
                                f.TagValue = op.Tag;
                            f.RemovingFlag = false;
                            added.Add(f);
                        }
                        f.MoveTo(Target(f));
                        break;
                    case OpKind.Remove:
                        if (added.Remove(f))
                        {
                            f.RemovingFlag = true;
                            f.MoveTo(FragmentBase.Initializing);
                            if (!record.AddToBackStack || reverse)
                                f.Manager = null;
                        }
                        break;
                    case OpKind.Hide:
                        f.SetHidden(true);
                        break;
                    case OpKind.Show:
                        f.SetHidden(false);
                        break;
                    case OpKind.Detach:
                        f.DetachedFlag = true;
                        f.MoveTo(Target(f));
                        break;
                    case OpKind.Attach:
                        f.DetachedFlag = false;
                        f.MoveTo(Target(f));
                        break;
                }
            }
            if (!reverse && record.AddToBackStack)
            {
                backStack.Add(record);
                BackStackChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        static OpKind Inverse(OpKind kind)
        {
            switch (kind)
            {
                case OpKind.Add: return OpKind.Remove;
                case OpKind.Remove: return OpKind.Add;
                case OpKind.Hide: return OpKind.Show;
                case OpKind.Show: return OpKind.Hide;
                case OpKind.Detach: return OpKind.Attach;
                default: return OpKind.Detach;
            }
        }

        /// <summary>Pops the top back-stack entry (or down to the named one); false when empty.</summary>
        public bool PopBackStack(string name, bool inclusive)
        {
            ExecutePending();
            if (backStack.Count == 0)
                return false;
            var index = backStack.Count - 1;
            if (name != null)
            {
                index = backStack.FindLastIndex(r => r.Name == name);
                if (index < 0)
                    return false;
                if (!inclusive)
                    index++;
            }
            if (index >= backStack.Count)
                return false;
            for (var i = backStack.Count - 1; i >= index; i--)
            {
                var record = backStack[i];
                backStack.RemoveAt(i);
                Run(record, true);
            }
            BackStackChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// The outState argument is ignored in this stub: each fragment keeps a fresh bundle for
        /// its next creation, while the platform writes fragment state into the host's saved state.
        /// </summary>
        public void SaveState(Bundle outState)
        {
            foreach (var f in added)
                f.SaveState(new Bundle());
        }

        internal enum OpKind
        {
            Add,
            Remove,
            Hide,
            Show,
            Detach,
            Attach,
        }

        internal sealed class Op
        {
            public OpKind Kind;
            public FragmentBase Fragment;
            public int ContainerId;
            public string Tag;
        }

        /// <summary>A transaction.</summary>
        internal sealed class Record
        {
            readonly FragmentManagerCore manager;
            bool committed;

            public Record(FragmentManagerCore manager)
            {
                this.manager = manager;
            }

            public readonly List<Op> Ops = new List<Op>();
            public bool AddToBackStack;
            public string Name;

            public void Add(int containerId, FragmentBase fragment, string tag) =>
                Ops.Add(new Op { Kind = OpKind.Add, Fragment = fragment ?? throw new ArgumentNullException(nameof(fragment)), ContainerId = containerId, Tag = tag });

            public void Replace(int containerId, FragmentBase fragment, string tag)
            {
                if (containerId == 0)
                    throw new ArgumentException("Must use non-zero containerViewId");
                foreach (var existing in manager.added.Where(f => f.ContainerId == containerId && f != fragment).ToList())
                    Ops.Add(new Op { Kind = OpKind.Remove, Fragment = existing });
                Add(containerId, fragment, tag);
            }

            public void Remove(FragmentBase fragment) => Ops.Add(new Op { Kind = OpKind.Remove, Fragment = fragment });

            public void Hide(FragmentBase fragment) => Ops.Add(new Op { Kind = OpKind.Hide, Fragment = fragment });

            public void Show(FragmentBase fragment) => Ops.Add(new Op { Kind = OpKind.Show, Fragment = fragment });

            public void Detach(FragmentBase fragment) => Ops.Add(new Op { Kind = OpKind.Detach, Fragment = fragment });

            public void Attach(FragmentBase fragment) => Ops.Add(new Op { Kind = OpKind.Attach, Fragment = fragment });

            void Seal()
            {
                if (committed)
                    throw new InvalidOperationException("commit already called");
                committed = true;
            }

            /// <summary>
            /// This stub does not check for saved state, while the platform throws when commit is
            /// called after the host saved its state.
            /// </summary>
            public int Commit()
            {
                Seal();
                manager.Enqueue(this);
                return AddToBackStack ? manager.backStack.Count : -1;
            }

            /// <summary>
            /// This stub runs all pending transactions first and honours AddToBackStack. The
            /// platform runs only this transaction and throws if it was added to the back stack.
            /// </summary>
            public void CommitNow()
            {
                Seal();
                manager.ExecutePending();
                manager.Run(this, false);
            }
        }
    }
}
