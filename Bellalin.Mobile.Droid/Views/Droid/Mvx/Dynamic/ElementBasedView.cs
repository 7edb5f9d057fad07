/*
 * Shows an ElementBasedViewModel's sections in a set of ElementCollectionView holders and redraws
 * them when the view model changes. OnCreate sets the layout and lets the subclass fill
 * Controls.ElementsHolders. It registers the screen as the view model's ElementUpdater, subscribes
 * to PropertyChanged and draws all sections, and OnDestroy undoes both. A single element update
 * comes through UpdateElement and redraws only the holder of the section it touches. In developer
 * mode, toolbar entries can open a LazyOperationElementBasedViewModel screen, and
 * SimpleListBasedElementView passes a layout id of 0 to build its toolbar and list in code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.OS;
using Android.Views;
using Bellalin.Mobile.Application.Support.Developer;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Navigation;

namespace Bellalin.Mobile.Views.Droid.Mvx.Dynamic
{
    /// <summary>
    /// A screen showing an element-based view model: it sets LayoutId as its content, lets the
    /// subclass put its ElementCollectionViews in the controls (AssignControls), then shows section
    /// i of ElementSections in holder i, again whenever ElementSections is replaced. It is the view
    /// model's IElementUpdater (one element redrawn in place).
    /// </summary>
    public abstract class ElementBasedView<TViewModel> : BaseView<TViewModel>, IElementUpdater
        where TViewModel : ElementBasedViewModel
    {
        /// <summary>
        /// Menu item id to the operation name and label joined by a newline, split apart again in
        /// OnOptionsItemSelected.
        /// </summary>
        private readonly Dictionary<int, string> _developerOptions = new Dictionary<int, string>();
        private TViewModel _subscribed;

        protected abstract int LayoutId { get; }

        /// <summary>
        /// Each read creates a new factory.
        /// </summary>
        public virtual IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory();

        public virtual string ToolbarTitle => ViewModel?.Title;

        /// <summary>The view model, typed.</summary>
        public TViewModel AppViewModel => ViewModel;

        public ElementBasedViewControls Controls { get; private set; }

        protected abstract void AssignControls(ElementBasedViewControls controlsModel);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(LayoutId);
            Controls = new ElementBasedViewControls();
            AssignControls(Controls);

            // The view model's title is used only when there is an action bar and it has no title
            // yet.
            if (SupportActionBar != null && ToolbarTitle != null && string.IsNullOrEmpty(SupportActionBar.Title))
                SupportActionBar.Title = ToolbarTitle;

            if (ViewModel != null)
            {
                // Registered before the first draw, so element updates the view model sends from
                // now on reach UpdateElement.
                ViewModel.ElementUpdater = this;
                _subscribed = ViewModel;
                _subscribed.PropertyChanged += OnViewModelPropertyChanged;
            }
            ShowSections();
        }

        protected override void OnDestroy()
        {
            if (_subscribed != null)
            {
                _subscribed.PropertyChanged -= OnViewModelPropertyChanged;
                // Cleared only while it still points at this screen, so a screen that has since
                // taken over the updater keeps it.
                if (ReferenceEquals(_subscribed.ElementUpdater, this))
                    _subscribed.ElementUpdater = null;
                _subscribed = null;
            }
            base.OnDestroy();
        }

        /// <summary>Section i of the view model in holder i (a holder without a section is emptied).</summary>
        protected virtual void ShowSections()
        {
            // Example: three holders and two sections give holders 0 and 1 their sections and
            // holder 2 null; sections past the last holder are not shown, and null holders are
            // skipped.
            var sections = ViewModel?.ElementSections;
            var factory = ElementViewFactory;
            for (var index = 0; index < Controls.ElementsHolders.Length; index++)
            {
                var holder = Controls.ElementsHolders[index];
                holder?.SetUp(sections != null && index < sections.Count ? sections[index] : null, factory);
            }
        }

        public void UpdateElement(object sectionKey, string collectionContext, ElementViewModel element)
        {
            // A null element throws at once on the caller's thread, before anything is queued.
            if (element == null) throw new ArgumentNullException(nameof(element));
            UiThread.Run(() =>
            {
                var sections = ViewModel?.ElementSections;
                // Apply gives the index of the section to redraw; an index outside the holders,
                // such as a negative one, leaves the screen as it is.
                var index = ElementUpdate.Apply(sections, sectionKey, collectionContext, element);
                if (index >= 0 && index < Controls.ElementsHolders.Length)
                    Controls.ElementsHolders[index]?.SetUp(sections[index], ElementViewFactory);
            });
        }

        /// <summary>
        /// Puts developer entries (label -> name of the operation screen it opens) on the toolbar's
        /// menu; choosing one opens the operation's element screen.
        /// </summary>
        protected bool AddDeveloperModeOptionsToToolbar(int toolbarId, IDictionary<string, string> options)
        {
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(toolbarId);
            // Returns false and adds nothing when the toolbar is not found, there are no options,
            // or developer mode is off.
            if (toolbar == null || options == null || !DeveloperMode.IsActive)
                return false;
            const int firstId = 0x7E000000;
            var order = 0;
            foreach (var option in options)
            {
                // Ids count up from firstId in the options' enumeration order; the FindItem check
                // keeps a repeated call from adding the same entry twice, while its mapping is
                // rewritten.
                var id = firstId + order;
                if (toolbar.Menu.FindItem(id) == null)
                    toolbar.Menu.Add(0, id, order, option.Key);
                // Example: label "Accounts" for operation "GetAccounts" at order 0 stores
                // "GetAccounts\nAccounts" under firstId.
                _developerOptions[id] = option.Value + "\n" + option.Key;
                order++;
            }
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item != null && _developerOptions.TryGetValue(item.ItemId, out var option))
            {
                // parts[0] is the operation name and parts[1] the label, which becomes the new
                // screen's title.
                var parts = option.Split('\n');
                AppContainerProxy.Instance.GetInstance<ISimpleNavigator>().NavigateTo<LazyOperationElementBasedViewModel>(
                    NavigationDataEncoder.Encode(new LazyOperationNavigationContext { ElementOperationName = parts[0], Title = parts[1] }));
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null or empty name stands for all properties, so it redraws too; changes to other
            // named properties are ignored.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(ElementBasedViewModel.ElementSections))
                UiThread.Run(ShowSections);
        }
    }

    /// <summary>
    /// The plain element screen (e.g. a LazyOperationElementBasedViewModel's): a toolbar with the
    /// view model's title and one vertical list of all its sections, built in code.
    /// </summary>
    [Android.App.Activity(Label = "SimpleListBasedElementView")]
    public class SimpleListBasedElementView : ElementBasedView<ElementBasedViewModel>
    {
        /// <summary>
        /// A layout id of 0 sends base OnCreate's SetContentView call into the override below,
        /// which builds the screen in code.
        /// </summary>
        protected override int LayoutId => 0;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Title = ToolbarTitle;
        }

        public override void SetContentView(int layoutResID)
        {
            // A real layout id goes to the platform unchanged.
            if (layoutResID != 0)
            {
                base.SetContentView(layoutResID);
                return;
            }
            var root = new Android.Widget.LinearLayout(this) { Orientation = Android.Widget.Orientation.Vertical };
            var toolbar = new AndroidX.AppCompat.Widget.Toolbar(this) { Id = ToolbarId };
            root.AddView(toolbar);
            var scroll = new Android.Widget.ScrollView(this);
            var list = new Android.Widget.LinearLayout(this) { Orientation = Android.Widget.Orientation.Vertical, Id = ListId };
            scroll.AddView(list);
            root.AddView(scroll);
            base.SetContentView(root);
            // The built toolbar becomes the action bar with an up button and the title before base
            // OnCreate checks for an empty title, so that check leaves it alone.
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = ToolbarTitle;
        }

        /// <summary>
        /// Fixed ids, so AssignControls can find the list that SetContentView built.
        /// </summary>
        private const int ToolbarId = 0x7E100001;
        private const int ListId = 0x7E100002;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            var list = FindViewById<Android.Widget.LinearLayout>(ListId);
            // Runs after SetContentView in base OnCreate, so the list exists; each slot of the
            // ElementsHolders array gets a new holder, stacked in slot order, which is the order
            // ShowSections fills them in.
            for (var index = 0; index < controlsModel.ElementsHolders.Length; index++)
            {
                var holder = new ElementCollectionView(this);
                list.AddView(holder);
                controlsModel.ElementsHolders[index] = holder;
            }
        }
    }
}
