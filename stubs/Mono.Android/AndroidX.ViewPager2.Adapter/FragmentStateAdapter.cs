// Stand-in of androidx.viewpager2.adapter.FragmentStateAdapter (host stand-in, plain): each page
// is a fragment (made once per item by CreateFragment) shown in its page's container while the
// page is attached to the pager. As on a phone, the fragment is added without a container (its
// OnCreateView gets null) and the adapter puts the fragment's view into the page's container.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidX.ViewPager2.Adapter
{
    using RecyclerView = global::AndroidX.RecyclerView.Widget.RecyclerView;
    using Fragment = global::AndroidX.Fragment.App.Fragment;
    using FragmentActivity = global::AndroidX.Fragment.App.FragmentActivity;
    using FragmentManager = global::AndroidX.Fragment.App.FragmentManager;

    [Register("androidx/viewpager2/adapter/FragmentStateAdapter", DoNotGenerateAcw = true)]
    public abstract class FragmentStateAdapter : RecyclerView.Adapter
    {
        readonly FragmentManager fragmentManager;
        readonly Dictionary<long, Fragment> fragments = new Dictionary<long, Fragment>();

        protected FragmentStateAdapter(FragmentActivity fragmentActivity) : this(fragmentActivity.SupportFragmentManager)
        {
        }

        protected FragmentStateAdapter(Fragment fragment) : this(fragment.ChildFragmentManager)
        {
        }

        protected FragmentStateAdapter(FragmentManager fragmentManager)
        {
            this.fragmentManager = fragmentManager;
            base.SetHasStableIds(true);
        }

        protected FragmentStateAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract Fragment CreateFragment(int position);

        public override long GetItemId(int position) => position;

        public virtual bool ContainsItem(long itemId) => itemId >= 0 && itemId < ItemCount;

        public override void SetHasStableIds(bool hasStableIds) =>
            throw new NotSupportedException("Stable Ids are required for the adapter to function properly, and the adapter takes care of setting the flag.");

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) => FragmentViewHolder.Create(parent);

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var itemId = GetItemId(position);
            var stale = new List<long>();
            foreach (var pair in fragments)
                if (!ContainsItem(pair.Key))
                    stale.Add(pair.Key);
            foreach (var key in stale)
            {
                var old = fragments[key];
                fragments.Remove(key);
                if (old.IsAdded)
                    fragmentManager.BeginTransaction().Remove(old).CommitNow();
            }
            if (!fragments.ContainsKey(itemId))
                fragments[itemId] = CreateFragment(position);
            ((FragmentViewHolder)holder).ItemIdBound = itemId;
        }

        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            if (!(holder is FragmentViewHolder page) || !fragments.TryGetValue(page.ItemIdBound, out var fragment))
                return;
            if (fragment.View != null)
                AddViewToContainer(fragment.View, page.Container);
            else
                fragment.ViewCreatedOnce = view => AddViewToContainer(view, page.Container);
            if (!fragment.IsAdded)
                fragmentManager.BeginTransaction().Add(fragment, "f" + page.ItemIdBound).CommitNow();
        }

        static void AddViewToContainer(View view, FrameLayout container)
        {
            if (view.Parent == container)
                return;
            container.RemoveAllViews();
            (view.Parent as ViewGroup)?.RemoveView(view);
            container.AddView(view);
        }

        /// <summary>
        /// The fragment leaves the manager but stays in the dictionary, so the same instance is
        /// added again on the next attach; FragmentStateAdapter instead saves its instance state
        /// and forgets it, and calls CreateFragment again later.
        /// </summary>
        public override void OnViewRecycled(RecyclerView.ViewHolder holder)
        {
            if (!(holder is FragmentViewHolder page) || !fragments.TryGetValue(page.ItemIdBound, out var fragment))
                return;
            if (fragment.IsAdded)
                fragmentManager.BeginTransaction().Remove(fragment).CommitNow();
            page.Container.RemoveAllViews();
        }

        /// <summary>The fragment made for an item, if any (stand-in only).</summary>
        public Fragment FragmentOfItem(long itemId) => fragments.TryGetValue(itemId, out var fragment) ? fragment : null;
    }

    [Register("androidx/viewpager2/adapter/FragmentViewHolder", DoNotGenerateAcw = true)]
    public sealed class FragmentViewHolder : RecyclerView.ViewHolder
    {
        FragmentViewHolder(FrameLayout container) : base(container)
        {
            Container = container;
        }

        public FrameLayout Container { get; }

        internal long ItemIdBound { get; set; } = -1;

        public static FragmentViewHolder Create(ViewGroup parent)
        {
            var container = new FrameLayout(parent.Context) { Id = View.GenerateViewId() };
            container.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            return new FragmentViewHolder(container);
        }
    }
}
