using System.Collections.Generic;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Views.Droid.Mvx.Settings
{
    /// <summary>
    /// Spacing of a settings list: every row has the regular space at its sides and the small
    /// space below; the first row and the info text (a text row) also have the regular space above.
    /// </summary>
    public class SettingsItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _regularSpace;
        private readonly int _smallSpace;
        private readonly IList<ElementViewModel> _typedItems;

        public SettingsItemDecoration(int regularSpace, int smallSpace, IList<ElementViewModel> typedItems)
        {
            _regularSpace = regularSpace;
            _smallSpace = smallSpace;
            _typedItems = typedItems ?? new List<ElementViewModel>();
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            var position = parent.GetChildAdapterPosition(view);
            if (position < 0)
            {
                outRect.Set(0, 0, 0, 0);
                return;
            }

            var isText = position < _typedItems.Count && _typedItems[position] is ElementTextViewModel;
            var top = position == 0 || isText ? _regularSpace : 0;
            outRect.Set(_regularSpace, top, _regularSpace, _smallSpace);
        }
    }
}
