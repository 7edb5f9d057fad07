using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements.List
{
    /// <summary>
    /// Space around one row of an element list, in pixels.
    /// </summary>
    public class ElementBasedItemMargins
    {
        public ElementBasedItemMargins(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; }

        public int Right { get; }

        public int Top { get; }

        public int Bottom { get; }
    }

    /// <summary>
    /// Decides the margins of an element row from the element and its neighbours.
    /// </summary>
    public interface IElementViewMarginProvider
    {
        ElementBasedItemMargins GetMarginsForElement(ElementViewModel currentViewModel, ElementViewModel previousViewModel, ElementViewModel nextViewModel = null);
    }

    /// <summary>
    /// Decides the background colour resource of an element row (0 = none) from the element and
    /// its neighbours.
    /// </summary>
    public interface IElementViewBackgroundProvider
    {
        int GetBackgroundColorResourceForElement(ElementViewModel currentViewModel, ElementViewModel previousViewModel, ElementViewModel nextViewModel = null);
    }
}
