// Stand-in of com.google.android.material.tabs TabLayout and TabLayoutMediator (host stand-in, plain).
// Tabs in order, each shown as a TabView child (a tap selects it), the selected tab and the
// listeners told of selection changes.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager2.Widget;

namespace Google.Android.Material.Tabs
{
    [Register("com/google/android/material/tabs/TabLayout", DoNotGenerateAcw = true)]
    public class TabLayout : HorizontalScrollView
    {
        public const int ModeScrollable = 0;
        public const int ModeFixed = 1;
        public const int ModeAuto = 2;
        public const int GravityFill = 0;
        public const int GravityCenter = 1;
        public const int GravityStart = 2;

        readonly List<Tab> tabs = new List<Tab>();
        readonly List<IOnTabSelectedListener> listeners = new List<IOnTabSelectedListener>();
        readonly LinearLayout strip;
        Tab selected;

        public TabLayout(Context context) : this(context, null)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            strip = new LinearLayout(context);
            AddView(strip, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        protected TabLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int TabCount => tabs.Count;

        public int SelectedTabPosition => selected?.Position ?? -1;

        /// <summary>
        /// Setting TabMode or TabGravity changes nothing else in this stub, while Material's
        /// TabLayout re-lays out its tabs.
        /// </summary>
        public int TabMode { get; set; } = ModeFixed;

        public int TabGravity { get; set; } = GravityFill;

        public Tab NewTab() => new Tab(this);

        public Tab GetTabAt(int index) => index >= 0 && index < tabs.Count ? tabs[index] : null;

        public void AddTab(Tab tab) => AddTab(tab, tabs.Count, tabs.Count == 0);

        public void AddTab(Tab tab, bool setSelected) => AddTab(tab, tabs.Count, setSelected);

        public void AddTab(Tab tab, int position) => AddTab(tab, position, tabs.Count == 0);

        public void AddTab(Tab tab, int position, bool setSelected)
        {
            if (tab.Parent != this)
                throw new ArgumentException("Tab belongs to a different TabLayout.");
            tabs.Insert(position, tab);
            strip.AddView(tab.View, position);
            Renumber();
            if (setSelected)
                tab.Select();
        }

        public void RemoveTab(Tab tab) => RemoveTabAt(tab.Position);

        public void RemoveTabAt(int position)
        {
            var tab = tabs[position];
            tabs.RemoveAt(position);
            strip.RemoveView(tab.View);
            Renumber();
            if (selected == tab)
            {
                // Clearing selected first means the removed tab gets no OnTabUnselected call, and
                // removing the last tab tells no listener at all; Material's TabLayout calls
                // OnTabUnselected for the removed selected tab in both cases.
                selected = null;
                if (tabs.Count > 0)
                    SelectTab(tabs[Math.Max(0, position - 1)]);
            }
        }

        public void RemoveAllTabs()
        {
            tabs.Clear();
            strip.RemoveAllViews();
            selected = null;
        }

        void Renumber()
        {
            for (var i = 0; i < tabs.Count; i++)
                tabs[i].Position = i;
        }

        public void SelectTab(Tab tab) => SelectTab(tab, true);

        public void SelectTab(Tab tab, bool updateIndicator)
        {
            var current = selected;
            if (current == tab)
            {
                if (current != null)
                    foreach (var listener in listeners.ToList())
                        listener.OnTabReselected(current);
                return;
            }
            selected = tab;
            foreach (var other in tabs)
                other.View.Selected = other == tab;
            if (current != null)
                foreach (var listener in listeners.ToList())
                    listener.OnTabUnselected(current);
            if (tab != null)
                foreach (var listener in listeners.ToList())
                    listener.OnTabSelected(tab);
        }

        public void AddOnTabSelectedListener(IOnTabSelectedListener listener)
        {
            if (listener != null && !listeners.Contains(listener))
                listeners.Add(listener);
        }

        public void RemoveOnTabSelectedListener(IOnTabSelectedListener listener) => listeners.Remove(listener);

        public void ClearOnTabSelectedListeners() => listeners.Clear();

        /// <summary>The listener that raises TabSelected, added with the first handler.</summary>
        TabEvents Events => listeners.OfType<TabEvents>().FirstOrDefault() ?? AddEvents();

        TabEvents AddEvents()
        {
            var events = new TabEvents(this);
            listeners.Add(events);
            return events;
        }

        public event EventHandler<TabSelectedEventArgs> TabSelected
        {
            add => Events.Selected += value;
            remove => Events.Selected -= value;
        }

        /// <summary>
        /// The color is ignored in this stub; Material's TabLayout sets the selected-tab indicator
        /// to it.
        /// </summary>
        public void SetSelectedTabIndicatorColor(int color)
        {
        }

        /// <summary>
        /// Both colors are ignored and TabTextColors stays as it was; Material's TabLayout builds a
        /// color state list from them, applies it to every tab's text and returns it from
        /// TabTextColors.
        /// </summary>
        public void SetTabTextColors(int normalColor, int selectedColor)
        {
        }

        public global::Android.Content.Res.ColorStateList TabTextColors { get; set; }

        [Register("com/google/android/material/tabs/TabLayout$OnTabSelectedListener", "", "Google.Android.Material.Tabs.TabLayout/IOnTabSelectedListenerInvoker")]
        public interface IOnTabSelectedListener : IJavaObject
        {
            void OnTabSelected(Tab tab);
            void OnTabUnselected(Tab tab);
            void OnTabReselected(Tab tab);
        }

        public class TabSelectedEventArgs : EventArgs
        {
            public TabSelectedEventArgs(Tab tab)
            {
                Tab = tab;
            }

            public Tab Tab { get; }
        }

        sealed class TabEvents : Java.Lang.Object, IOnTabSelectedListener
        {
            readonly TabLayout sender;
            public EventHandler<TabSelectedEventArgs> Selected;

            public TabEvents(TabLayout sender)
            {
                this.sender = sender;
            }

            public void OnTabSelected(Tab tab) => Selected?.Invoke(sender, new TabSelectedEventArgs(tab));

            public void OnTabUnselected(Tab tab)
            {
            }

            public void OnTabReselected(Tab tab)
            {
            }
        }

        [Register("com/google/android/material/tabs/TabLayout$Tab", DoNotGenerateAcw = true)]
        public class Tab : Java.Lang.Object
        {
            internal Tab(TabLayout parent)
            {
                Parent = parent;
                View = new TabView(parent.Context, this);
            }

            public TabLayout Parent { get; }

            /// <summary>The tab's view in the tab strip: a tap on it selects the tab.</summary>
            public TabView View { get; }

            public int Position { get; internal set; } = -1;

            public bool IsSelected => Parent.selected == this;

            public string Text
            {
                get => TextFormatted?.ToString();
                set => SetText(value);
            }

            public Java.Lang.ICharSequence TextFormatted { get; private set; }

            public Tab SetText(string text) => SetText(text == null ? null : new Java.Lang.String(text));

            public Tab SetText(Java.Lang.ICharSequence text)
            {
                TextFormatted = text;
                View.Label.Text = text?.ToString();
                return this;
            }

            public Tab SetText(int resId) => SetText(ResourceLookup.GetString(resId));

            public Drawable Icon { get; private set; }

            public Tab SetIcon(int resId) => SetIcon(resId == 0 ? null : new ResourceDrawable(resId));

            /// <summary>
            /// The icon is only kept in this stub; Material's tab also shows it in its tab view.
            /// </summary>
            public Tab SetIcon(Drawable icon)
            {
                Icon = icon;
                return this;
            }

            public Java.Lang.Object Tag { get; set; }

            public Tab SetTag(Java.Lang.Object tag)
            {
                Tag = tag;
                return this;
            }

            public View CustomView { get; private set; }

            public Tab SetCustomView(View view)
            {
                if (CustomView != null)
                    View.RemoveView(CustomView);
                CustomView = view;
                if (view != null)
                    View.AddView(view);
                View.Label.Visibility = view == null ? ViewStates.Visible : ViewStates.Gone;
                return this;
            }

            public Tab SetCustomView(int layoutResId) => SetCustomView(LayoutInflater.From(Parent.Context).Inflate(layoutResId, View, false));

            public string ContentDescription { get; set; }

            public void Select() => Parent.SelectTab(this);
        }

        /// <summary>A tab's view: a label (and a custom view, if set).</summary>
        [Register("com/google/android/material/tabs/TabLayout$TabView", DoNotGenerateAcw = true)]
        public sealed class TabView : LinearLayout
        {
            internal TabView(Context context, Tab tab) : base(context)
            {
                Tab = tab;
                Label = new TextView(context);
                AddView(Label);
                Clickable = true;
            }

            public Tab Tab { get; }

            internal TextView Label { get; }

            /// <summary>A tap selects the tab, then runs the click listener if any.</summary>
            public override bool PerformClick()
            {
                Tab.Select();
                base.PerformClick();
                return true;
            }
        }
    }

    /// <summary>Links a TabLayout to a ViewPager2: one tab per adapter item (named by the
    /// strategy), a selected tab moves the pager, a page change selects its tab.</summary>
    [Register("com/google/android/material/tabs/TabLayoutMediator", DoNotGenerateAcw = true)]
    public sealed class TabLayoutMediator : Java.Lang.Object
    {
        readonly TabLayout tabLayout;
        readonly ViewPager2 viewPager;
        readonly bool autoRefresh;
        readonly bool smoothScroll;
        readonly ITabConfigurationStrategy strategy;
        Listener listener;
        PageCallback callback;

        public TabLayoutMediator(TabLayout tabLayout, ViewPager2 viewPager, ITabConfigurationStrategy tabConfigurationStrategy)
            : this(tabLayout, viewPager, true, tabConfigurationStrategy)
        {
        }

        public TabLayoutMediator(TabLayout tabLayout, ViewPager2 viewPager, bool autoRefresh, ITabConfigurationStrategy tabConfigurationStrategy)
            : this(tabLayout, viewPager, autoRefresh, true, tabConfigurationStrategy)
        {
        }

        public TabLayoutMediator(TabLayout tabLayout, ViewPager2 viewPager, bool autoRefresh, bool smoothScroll, ITabConfigurationStrategy tabConfigurationStrategy)
        {
            this.tabLayout = tabLayout;
            this.viewPager = viewPager;
            this.autoRefresh = autoRefresh;
            this.smoothScroll = smoothScroll;
            strategy = tabConfigurationStrategy;
        }

        public bool IsAttached { get; private set; }

        public void Attach()
        {
            if (IsAttached)
                throw new InvalidOperationException("TabLayoutMediator is already attached");
            if (viewPager.Adapter == null)
                throw new InvalidOperationException("TabLayoutMediator attached before ViewPager2 has an adapter");
            IsAttached = true;
            callback = new PageCallback(tabLayout);
            viewPager.RegisterOnPageChangeCallback(callback);
            listener = new Listener(viewPager, smoothScroll);
            tabLayout.AddOnTabSelectedListener(listener);
            if (autoRefresh)
                viewPager.AdapterChanged += OnAdapterChanged;
            Populate();
        }

        public void Detach()
        {
            if (!IsAttached)
                return;
            viewPager.AdapterChanged -= OnAdapterChanged;
            tabLayout.RemoveOnTabSelectedListener(listener);
            viewPager.UnregisterOnPageChangeCallback(callback);
            IsAttached = false;
        }

        void OnAdapterChanged(object sender, EventArgs e) => Populate();

        void Populate()
        {
            tabLayout.RemoveAllTabs();
            var adapter = viewPager.Adapter;
            if (adapter == null)
                return;
            var count = adapter.ItemCount;
            for (var i = 0; i < count; i++)
            {
                var tab = tabLayout.NewTab();
                strategy.OnConfigureTab(tab, i);
                tabLayout.AddTab(tab, false);
            }
            if (count > 0)
            {
                var current = Math.Min(viewPager.CurrentItem, count - 1);
                tabLayout.SelectTab(tabLayout.GetTabAt(current));
            }
        }

        [Register("com/google/android/material/tabs/TabLayoutMediator$TabConfigurationStrategy", "", "Google.Android.Material.Tabs.TabLayoutMediator/ITabConfigurationStrategyInvoker")]
        public interface ITabConfigurationStrategy : IJavaObject
        {
            void OnConfigureTab(TabLayout.Tab tab, int position);
        }

        [Register("mono/com/google/android/material/tabs/TabLayoutMediator_ViewPagerOnTabSelectedListener")]
        sealed class Listener : Java.Lang.Object, TabLayout.IOnTabSelectedListener
        {
            readonly ViewPager2 pager;
            readonly bool smooth;

            public Listener(ViewPager2 pager, bool smooth)
            {
                this.pager = pager;
                this.smooth = smooth;
            }

            public void OnTabSelected(TabLayout.Tab tab) => pager.SetCurrentItem(tab.Position, smooth);

            public void OnTabUnselected(TabLayout.Tab tab)
            {
            }

            public void OnTabReselected(TabLayout.Tab tab)
            {
            }
        }

        [Register("mono/com/google/android/material/tabs/TabLayoutMediator_TabLayoutOnPageChangeCallback")]
        sealed class PageCallback : ViewPager2.OnPageChangeCallback
        {
            readonly TabLayout tabs;

            public PageCallback(TabLayout tabs)
            {
                this.tabs = tabs;
            }

            public override void OnPageSelected(int position)
            {
                var tab = tabs.GetTabAt(position);
                if (tab != null && !tab.IsSelected)
                    tabs.SelectTab(tab);
            }
        }
    }
}
