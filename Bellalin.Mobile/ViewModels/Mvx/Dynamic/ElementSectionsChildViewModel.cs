using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Presentation.Elements;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Mvx.Dynamic
{
    /// <summary>
    /// A child view model whose content is element sections (IElementSectionsProvider): setting
    /// ElementSections redraws the child view.
    /// </summary>
    public abstract class ElementSectionsChildViewModel : MvxNotifyPropertyChanged, IElementSectionsProvider
    {
        private IList<ElementSectionViewModel> _elementSections = new List<ElementSectionViewModel>();
        private IElementUpdater _elementUpdater;

        public IList<ElementSectionViewModel> ElementSections
        {
            get => _elementSections;
            protected set
            {
                _elementSections = value;
                RaisePropertyChanged(nameof(ElementSections));
            }
        }

        public IElementUpdater ElementUpdater
        {
            get => _elementUpdater;
            set => SetProperty(ref _elementUpdater, value);
        }

        /// <summary>One section (key and collection context alike) holding the given elements.</summary>
        public static ElementSectionViewModel Section(string key, params ElementViewModel[] elements) => new ElementSectionViewModel
        {
            SectionKey = key,
            ElementCollections = new List<ElementCollectionViewModel>
            {
                new ElementCollectionViewModel { Context = key, Elements = elements.Where(e => e != null).ToList() }
            }
        };
    }
}
