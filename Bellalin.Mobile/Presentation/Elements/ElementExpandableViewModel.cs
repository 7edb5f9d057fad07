/*
 * A titled section that holds child elements and can be shown expanded or collapsed.
 */
using System.Collections.Generic;

namespace Bellalin.Mobile.Presentation.Elements
{
    public class ElementExpandableViewModel : ElementViewModel
    {
        private bool _isExpanded;

        public ElementExpandableViewModel(string title, IList<ElementViewModel> elements, bool isExpanded = false, ElementMargins? margins = null)
            : base(margins)
        {
            Title = title;
            // A null list becomes empty, so Elements is never null.
            Elements = elements ?? new List<ElementViewModel>();
            _isExpanded = isExpanded;
        }

        public string Title { get; }

        public IList<ElementViewModel> Elements { get; }

        public bool IsExpanded
        {
            get => _isExpanded;
            // Raises a property change only when the state actually flips.
            set => SetProperty(ref _isExpanded, value);
        }
    }
}
