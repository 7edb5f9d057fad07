using System.Collections.Generic;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A container drawn with a coloured edge around its child elements. EdgeColor is a hex colour
    /// such as "#FFFFFF".
    /// </summary>
    public class ElementColoredEdgeContainerViewModel : ElementViewModel
    {
        public ElementColoredEdgeContainerViewModel(string edgeColor, IList<ElementViewModel> elements, ElementMargins? margins = null)
            : base(margins)
        {
            EdgeColor = edgeColor;
            Elements = elements ?? new List<ElementViewModel>();
        }

        public string EdgeColor { get; }

        public IList<ElementViewModel> Elements { get; }
    }
}
