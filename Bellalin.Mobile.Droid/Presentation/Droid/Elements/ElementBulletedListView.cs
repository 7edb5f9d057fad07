/*
 * Shows a bulleted list: each string of the view model becomes its own text line, prefixed with a
 * bullet and a space, and all lines are rebuilt whenever the view refreshes.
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
    public class ElementBulletedListView : ElementView<ElementBulletedListViewModel>
    {
        public ElementBulletedListView(Context context) : base(context)
        {
        }

        public ElementBulletedListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementBulletedListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Nothing is built up front, because the lines depend entirely on the items.
        /// </summary>
        protected override void BuildChildren()
        {
        }

        protected override void Refresh()
        {
            // Clearing first stops a second refresh from appending a duplicate set of lines; a
            // null Items list leaves the view empty.
            RemoveAllViews();
            foreach (var item in ViewModel.Items ?? new List<string>())
            {
                AddTextView().Text = "\u2022 " + item;
            }
        }
    }
}
