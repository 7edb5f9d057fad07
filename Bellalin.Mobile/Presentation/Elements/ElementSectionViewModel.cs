using System.Collections.Generic;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// One section of an element-based screen. SectionKey identifies the section when a new set of
    /// sections replaces the old one, so a section with the same key is updated in place.
    /// </summary>
    public class ElementSectionViewModel : MvxNotifyPropertyChanged
    {
        private object _sectionKey;
        private IList<ElementCollectionViewModel> _elementCollections = new List<ElementCollectionViewModel>();

        public object SectionKey
        {
            get => _sectionKey;
            set => SetProperty(ref _sectionKey, value);
        }

        public IList<ElementCollectionViewModel> ElementCollections
        {
            get => _elementCollections;
            set => SetProperty(ref _elementCollections, value);
        }
    }
}
