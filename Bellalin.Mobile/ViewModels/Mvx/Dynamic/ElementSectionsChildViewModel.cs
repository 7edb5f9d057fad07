using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Mvx.Dynamic
{
    /// <summary>
    /// Base of the child view models whose content is element sections (IElementSectionsProvider):
    /// replacing ElementSections shows the new content; an action element runs its handler.
    /// </summary>
    public abstract class ElementSectionsChildViewModel : MvxNotifyPropertyChanged, IElementSectionsProvider
    {
        private IList<ElementSectionViewModel> _elementSections = new List<ElementSectionViewModel>();

        public IList<ElementSectionViewModel> ElementSections
        {
            get => _elementSections;
            protected set
            {
                _elementSections = value;
                RaisePropertyChanged(nameof(ElementSections));
            }
        }

        public IElementUpdater ElementUpdater { get; set; }

        /// <summary>One section holding one collection of the given elements (null ones left out).</summary>
        public static ElementSectionViewModel CreateSection(string key, params ElementViewModel[] elements) =>
            new ElementSectionViewModel
            {
                SectionKey = key,
                ElementCollections = new List<ElementCollectionViewModel>
                {
                    new ElementCollectionViewModel { Context = key, Elements = elements.Where(e => e != null).ToList() }
                }
            };

        /// <summary>A button labelled text that runs action; its DataContext is dataContext.</summary>
        protected static ElementActionViewModel CreateAction(string text, Func<Task> action, string dataContext,
                                                             CallToActionStyleType style = CallToActionStyleType.Primary) =>
            new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => action(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting), style, text)
            {
                DataContext = dataContext
            };
    }
}
