using System.Collections.Generic;

namespace Bellalin.Mobile.Presentation.Elements.Cards
{
    /// <summary>
    /// Elements that belong together on one card (for example an account's rows); lists that
    /// show cards flat lift the children in its place.
    /// </summary>
    public class ElementCardGroupViewModel : ElementViewModel
    {
        public ElementCardGroupViewModel(IList<ElementViewModel> elements, ElementMargins? margins = null)
            : base(margins)
        {
            Elements = elements ?? new List<ElementViewModel>();
        }

        public IList<ElementViewModel> Elements { get; }
    }
}
