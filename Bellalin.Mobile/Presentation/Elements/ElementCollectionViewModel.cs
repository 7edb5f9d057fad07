using System.Collections.Generic;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A group of elements shown together (one card or block) inside a section.
    /// </summary>
    public class ElementCollectionViewModel : MvxNotifyPropertyChanged
    {
        private IList<ElementViewModel> _elements = new List<ElementViewModel>();
        private string _context;

        public IList<ElementViewModel> Elements
        {
            get => _elements;
            set => SetProperty(ref _elements, value);
        }

        /// <summary>
        /// Free value naming the collection, for example for analytics or styling.
        /// </summary>
        public string Context
        {
            get => _context;
            set => SetProperty(ref _context, value);
        }
    }
}
