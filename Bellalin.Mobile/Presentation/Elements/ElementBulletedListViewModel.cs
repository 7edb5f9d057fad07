/*
 * A list of strings shown as bullets, all in one text style.
 */
using System.Collections.Generic;

namespace Bellalin.Mobile.Presentation.Elements
{
    public class ElementBulletedListViewModel : ElementViewModel
    {
        public ElementBulletedListViewModel(IList<string> items, ElementTextStyle textStyle = ElementTextStyle.Default, ElementMargins? margins = null)
            : base(margins)
        {
            // A null list becomes empty, so Items is never null.
            Items = items ?? new List<string>();
            TextStyle = textStyle;
        }

        public IList<string> Items { get; }

        public ElementTextStyle TextStyle { get; }
    }
}
