using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements.Details
{
    /// <summary>
    /// The framework's element view factory for detail screens. Each element view model type has
    /// its view; a type without one is shown by ElementGenericView (its texts, and its command
    /// on tap). With useAccordion, expandable elements are shown as accordions (a header that
    /// opens and closes its children); without it their children are always shown.
    /// </summary>
    public class ElementDetailsViewFactory : IDroidElementViewFactory
    {
        private readonly Dictionary<Type, Func<Context, IElementView>> _creators = new Dictionary<Type, Func<Context, IElementView>>();

        public ElementDetailsViewFactory(bool useAccordion = false)
        {
            UseAccordion = useAccordion;
            Register<ElementActionViewModel>(c => new ElementActionView(c));
            Register<ElementTextViewModel>(c => new ElementTextView(c));
            Register<ElementImageViewModel>(c => new ElementImageView(c));
            Register<ElementDividerViewModel>(c => new ElementDividerView(c));
            Register<ElementBulletedListViewModel>(c => new ElementBulletedListView(c));
            Register<ElementCheckBoxViewModel>(c => new ElementCheckBoxView(c));
            Register<ElementProgressIndicatorViewModel>(c => new ElementProgressIndicatorView(c));
            Register<ElementRoundelViewModel>(c => new ElementRoundelView(c));
            Register<ElementTimelineViewModel>(c => new ElementTimelineView(c));
            Register<ElementContextualNotificationViewModel>(c => new ElementContextualNotificationView(c));
            Register<ElementColoredEdgeContainerViewModel>(c => new ElementColoredEdgeContainerView(c) { ElementViewFactory = this });
            Register<ElementDateInputViewModel>(c => new ElementDateInputView(c));
            Register<ElementTextInputViewModel>(c => new ElementTextInputView(c));
            Register<ElementLargeActionViewModel>(c => new ElementLargeActionView(c));
            Register<ElementLinksViewModel>(c => new ElementLinksView(c));
            Register<ElementContextualInfoViewModel>(c => new ElementContextualInfoView(c));
            Register<ElementPickerWithTextAndIconViewModel>(c => new ElementPickerWithTextAndIconView(c));
            Register<ElementDetailsActionViewModel>(c => new ElementDetailsActionView(c));
            Register<ElementExpandableViewModel>(c => new ElementExpandableView(c) { ElementViewFactory = this, IsAccordion = UseAccordion });
            Register<ElementOpenHoursViewModel>(c => new ElementOpenHoursView(c));
            Register<Bellalin.Mobile.ViewModels.Pensions.Tabs.ElementTabsViewModel>(c => new ElementTabsView(c));
            Register<ElementEditableValueViewModel>(c => new ElementEditableValueView(c));
        }

        public bool UseAccordion { get; }

        /// <summary>
        /// Adds or replaces the view used for an element view model type (and the types derived
        /// from it that have no view of their own).
        /// </summary>
        public void Register<TViewModel>(Func<Context, IElementView> creator) where TViewModel : ElementViewModel
        {
            _creators[typeof(TViewModel)] = creator;
        }

        public virtual View CreateView(Context context, ElementViewModel element)
        {
            if (element == null)
            {
                return null;
            }

            var elementView = CreateElementView(context, element.GetType());
            elementView.SetUp(element);
            return (View)elementView;
        }

        /// <summary>
        /// A new, not yet set up, view for elements of this view model type.
        /// </summary>
        public virtual IElementView CreateElementView(Context context, Type viewModelType)
        {
            return FindCreator(viewModelType)?.Invoke(context) ?? new ElementGenericView(context);
        }

        private Func<Context, IElementView> FindCreator(Type type)
        {
            for (var current = type; current != null && current != typeof(object); current = current.BaseType)
            {
                if (_creators.TryGetValue(current, out var creator))
                {
                    return creator;
                }
            }

            return null;
        }
    }
}
