/*
 * A divider element holding a single line view whose colour can be set from outside. Its margins
 * come from the view model on refresh and can be overridden through SetMargins, and both colour
 * and margins are kept in properties for callers to read.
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
    public class ElementDividerView : ElementView<ElementDividerViewModel>
    {
        public ElementDividerView(Context context) : base(context)
        {
        }

        public ElementDividerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementDividerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private View _line;

        /// <summary>
        /// Null until SetDividerColor is called.
        /// </summary>
        public Android.Graphics.Color? DividerColor { get; private set; }

        public ElementMargins Margins { get; private set; }

        protected override void BuildChildren()
        {
            _line = new View(Context);
            AddView(_line);
        }

        protected override void Refresh()
        {
            // A view model with no margins yields the default ElementMargins value.
            Margins = ViewModel.ElementMargins.GetValueOrDefault();
        }

        public void SetDividerColor(Android.Graphics.Color color)
        {
            DividerColor = color;
            _line.SetBackgroundColor(color);
        }

        public void SetMargins(ElementMargins margins)
        {
            Margins = margins;
        }
    }
}
