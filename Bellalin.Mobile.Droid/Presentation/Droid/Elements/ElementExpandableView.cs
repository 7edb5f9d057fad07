/*
 * Shows a title over a vertical list of child element views made by a settable factory. The open
 * state is read from the view model in SetUp, flipped by title taps only when IsAccordion is set,
 * and written back to the view model's IsExpanded. Refresh recreates the children each time and
 * shows them when the view is not an accordion or is expanded.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    /// <summary>
    /// A titled group of elements. As an accordion, tapping the title opens and closes the group;
    /// otherwise the group is always open.
    /// </summary>
    public class ElementExpandableView : ElementView<ElementExpandableViewModel>
    {
        private TextView _title;
        private LinearLayout _content;
        /// <summary>
        /// Local open state; ViewModel.IsExpanded receives it after each toggle.
        /// </summary>
        private bool _expanded;

        public ElementExpandableView(Context context) : base(context)
        {
        }

        public ElementExpandableView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementExpandableView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IDroidElementViewFactory ElementViewFactory { get; set; } = new ElementDetailsViewFactory();

        public bool IsAccordion { get; set; }

        public bool Expanded => _expanded;

        public override void SetUp(ElementExpandableViewModel viewModel)
        {
            // Read before base.SetUp; a null view model starts collapsed.
            _expanded = viewModel?.IsExpanded ?? false;
            base.SetUp(viewModel);
        }

        protected override void BuildChildren()
        {
            _title = AddTextView();
            _title.Click += (sender, e) =>
            {
                if (IsAccordion)
                {
                    // A tap only flips visibility, without recreating the children. For example,
                    // with IsAccordion set and IsExpanded false, the content starts Gone; one tap
                    // makes it Visible and sets IsExpanded true.
                    _expanded = !_expanded;
                    _content.Visibility = _expanded ? ViewStates.Visible : ViewStates.Gone;
                    ViewModel.IsExpanded = _expanded;
                }
            };
            _content = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            AddView(_content);
        }

        protected override void Refresh()
        {
            _title.Text = ViewModel.Title;
            _content.RemoveAllViews();
            // A null Elements list leaves the content empty, and elements the factory returns no
            // view for are skipped.
            foreach (var element in ViewModel.Elements ?? new List<ElementViewModel>())
            {
                var child = ElementViewFactory.CreateView(Context, element);
                if (child != null)
                {
                    _content.AddView(child);
                }
            }

            // A view that is not an accordion is always shown, whatever the stored state.
            _content.Visibility = !IsAccordion || _expanded ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
