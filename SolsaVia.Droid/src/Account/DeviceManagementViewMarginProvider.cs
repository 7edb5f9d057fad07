/*
 * Gives list rows for text elements an app_margin inset on all four sides and gives every other
 * element none, as the margins for the device management list's decorator. Each private helper
 * returns a pair whose two values are equal. Because of that, neither the order inside each tuple
 * nor the order in which the values reach ElementBasedItemMargins changes the result.
 */
using Android.Content;
using Bellalin.Mobile.Presentation.Droid.Elements.List;
using Bellalin.Mobile.Presentation.Elements;
using System;

namespace SolsaVia.Droid.Views.Account
{
    public class DeviceManagementViewMarginProvider  : IElementViewMarginProvider
    {
        /// <summary>
        /// Used only to read the app_margin dimension in pixels for the current display.
        /// </summary>
        private readonly Context _context;

        public DeviceManagementViewMarginProvider(Context context)
        {
            _context = context;
        }

        public ElementBasedItemMargins GetMarginsForElement(
            ElementViewModel currentViewModel,
            ElementViewModel previousViewModel,
            ElementViewModel nextViewModel = null)
        {
            var horizontalMargins = GetHorizontalMargins(currentViewModel, previousViewModel, nextViewModel);
            var verticalMargins = GetVerticalMargins(currentViewModel, previousViewModel, nextViewModel);

            return new ElementBasedItemMargins(horizontalMargins.Item1, horizontalMargins.Item2, verticalMargins.Item1, verticalMargins.Item2);
        }

        private Tuple<int, int> GetHorizontalMargins(
            ElementViewModel currentViewModel,
            ElementViewModel previousViewModel,
            ElementViewModel nextViewModel = null)
        {
            var startMargin = 0;
            // This is an exact type comparison, so subclasses of ElementTextViewModel get no
            // margin, and a null current element throws here.
            var endMargin = typeof(ElementTextViewModel) == currentViewModel.GetType()
                ? _context.Resources.GetDimensionPixelSize(Resource.Dimension.app_margin)
                : 0;

            // Copies the end margin, so start and end are always equal; for example, an app_margin
            // of 16 px gives 16 on both sides.
            startMargin = endMargin;

            return new Tuple<int, int>(endMargin, startMargin);
        }

        private Tuple<int, int> GetVerticalMargins(
            ElementViewModel currentViewModel,
            ElementViewModel previousViewModel,
            ElementViewModel nextViewModel = null)
        {
            var topMargin = 0;
            var bottomMargin = typeof(ElementTextViewModel) == currentViewModel.GetType()
                ? _context.Resources.GetDimensionPixelSize(Resource.Dimension.app_margin)
                : 0;

            // Same as the horizontal case: top and bottom both take the single computed value.
            topMargin = bottomMargin;

            return new Tuple<int, int>(bottomMargin, topMargin);
        }
    }
}
