/*
 * Hosts a vertical list of child element views inside a content layout, one per element of the
 * view model. They are made by a settable factory that defaults to the details factory. Each
 * refresh discards the children and creates them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    public class ElementColoredEdgeContainerView : ElementView<ElementColoredEdgeContainerViewModel>
    {
        public ElementColoredEdgeContainerView(Context context) : base(context)
        {
        }

        public ElementColoredEdgeContainerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementColoredEdgeContainerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private LinearLayout _content;

        public Details.IDroidElementViewFactory ElementViewFactory { get; set; } = new Details.ElementDetailsViewFactory();

        protected override void BuildChildren()
        {
            _content = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            AddView(_content);
        }

        protected override void Refresh()
        {
            // Clearing first stops repeated refreshes from stacking duplicates. A null Elements
            // list leaves the content empty, and elements the factory gives no view for are
            // skipped.
            _content.RemoveAllViews();
            foreach (var element in ViewModel.Elements ?? new List<ElementViewModel>())
            {
                var child = ElementViewFactory.CreateView(Context, element);
                if (child != null)
                {
                    _content.AddView(child);
                }
            }
        }
    }
}
