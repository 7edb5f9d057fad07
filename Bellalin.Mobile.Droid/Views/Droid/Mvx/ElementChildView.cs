using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;

namespace Bellalin.Mobile.Views.Droid.Mvx
{
    /// <summary>
    /// The platform part of a screen whose content comes from a child view model (the screens'
    /// ChildViewModel): placed in the screen's layout, given its child view model by SetUp. When the
    /// child view model provides element sections (IElementSectionsProvider) they are drawn below
    /// whatever the layout put inside this view, one ElementCollectionView per section, and drawn
    /// again when ElementSections is replaced; the buttons among them run the child view model's
    /// commands, which raise its user events. Given a binder (the screen's), the child's binding
    /// ends with the screen's bindings; else when OnDestroy is called.
    /// </summary>
    public abstract class ElementChildView<TChildViewModel> : LinearLayout, IElementUpdater
        where TChildViewModel : class
    {
        private readonly List<ElementCollectionView> _sectionViews = new List<ElementCollectionView>();
        private LinearLayout _sectionsHolder;
        private IElementSectionsProvider _provider;
        private IDisposable _binding;

        protected ElementChildView(Context context) : base(context)
        {
            Orientation = Orientation.Vertical;
        }

        protected ElementChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Vertical;
        }

        protected ElementChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public TChildViewModel ChildViewModel { get; private set; }

        /// <summary>The screen's binder, when it handed one over.</summary>
        protected IBinder Binder { get; private set; }

        /// <summary>The screen's binding builder, when it handed one over.</summary>
        protected BindingBuilder BindingBuilder { get; private set; }

        /// <summary>The screen's activity (else this view's context, when it is one).</summary>
        protected Activity HostActivity { get; private set; }

        public virtual IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory();

        /// <summary>The views showing the child view model's sections, in order.</summary>
        public IReadOnlyList<ElementCollectionView> SectionViews => _sectionViews;

        public void SetUp(TChildViewModel childViewModel) => SetUpChild(childViewModel, null, null, null);

        public void SetUp(TChildViewModel childViewModel, BindingBuilder bindingBuilder) => SetUpChild(childViewModel, null, bindingBuilder, null);

        public void SetUp(TChildViewModel childViewModel, BindingBuilder bindingBuilder, IBinder binder) => SetUpChild(childViewModel, binder, bindingBuilder, null);

        public void SetUp(TChildViewModel childViewModel, IBinder binder) => SetUpChild(childViewModel, binder, null, null);

        public void SetUp(TChildViewModel childViewModel, IBinder binder, Activity activity) => SetUpChild(childViewModel, binder, null, activity);

        public void SetUp(TChildViewModel childViewModel, IBinder binder, BindingBuilder bindingBuilder, Activity activity) => SetUpChild(childViewModel, binder, bindingBuilder, activity);

        public void SetUp(TChildViewModel childViewModel, Activity activity, BindingBuilder bindingBuilder) => SetUpChild(childViewModel, null, bindingBuilder, activity);

        /// <summary>Shows childViewModel (replacing the one shown before).</summary>
        protected void SetUpChild(TChildViewModel childViewModel, IBinder binder, BindingBuilder bindingBuilder, Activity activity)
        {
            Release();
            ChildViewModel = childViewModel ?? throw new ArgumentNullException(nameof(childViewModel));
            Binder = binder ?? bindingBuilder?.Binder;
            BindingBuilder = bindingBuilder;
            HostActivity = activity ?? Context as Activity;

            _provider = childViewModel as IElementSectionsProvider;
            if (_provider != null)
            {
                _provider.ElementUpdater = this;
                if (Binder != null)
                {
                    _binding = Binder.BindProperty(_provider, nameof(IElementSectionsProvider.ElementSections),
                        () => _provider?.ElementSections, _ => ShowSections());
                }
                else
                {
                    _provider.PropertyChanged += OnProviderPropertyChanged;
                    ShowSections();
                }
            }

            OnChildViewModelSet(childViewModel);
        }

        /// <summary>Called after SetUp took the child view model: a subclass binds its own controls here.</summary>
        protected virtual void OnChildViewModelSet(TChildViewModel childViewModel)
        {
        }

        /// <summary>Section i of the child view model in section view i (extra views removed).</summary>
        protected virtual void ShowSections()
        {
            var sections = _provider?.ElementSections ?? new List<ElementSectionViewModel>();
            if (_sectionsHolder == null)
            {
                _sectionsHolder = new LinearLayout(Context) { Orientation = Orientation.Vertical };
                AddView(_sectionsHolder);
            }

            var factory = ElementViewFactory;
            for (var index = 0; index < sections.Count; index++)
            {
                if (index >= _sectionViews.Count)
                {
                    var view = new ElementCollectionView(Context);
                    _sectionViews.Add(view);
                    _sectionsHolder.AddView(view);
                }

                _sectionViews[index].SetUp(sections[index], factory);
            }

            while (_sectionViews.Count > sections.Count)
            {
                var last = _sectionViews[_sectionViews.Count - 1];
                _sectionViews.RemoveAt(_sectionViews.Count - 1);
                last.SetUp((ElementSectionViewModel)null, factory);
                _sectionsHolder.RemoveView(last);
            }
        }

        public void UpdateElement(object sectionKey, string collectionContext, ElementViewModel element)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            UiThread.Run(() =>
            {
                var sections = _provider?.ElementSections;
                var index = ElementUpdate.Apply(sections, sectionKey, collectionContext, element);
                if (index >= 0 && index < _sectionViews.Count)
                    _sectionViews[index].SetUp(sections[index], ElementViewFactory);
            });
        }

        /// <summary>Ends the child's bindings (the screen calls it when it is destroyed).</summary>
        public virtual void OnDestroy() => Release();

        private void Release()
        {
            _binding?.Dispose();
            _binding = null;
            if (_provider != null)
            {
                _provider.PropertyChanged -= OnProviderPropertyChanged;
                if (ReferenceEquals(_provider.ElementUpdater, this))
                    _provider.ElementUpdater = null;
                _provider = null;
            }
        }

        private void OnProviderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(IElementSectionsProvider.ElementSections))
                UiThread.Run(ShowSections);
        }
    }
}
