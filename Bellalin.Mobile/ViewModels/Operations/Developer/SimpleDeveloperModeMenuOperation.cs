/*
 * Turns the subclass's label-to-operation dictionary into a menu of tertiary buttons in one
 * section. Each tap builds a LazyOperationNavigationContext from that button's label and operation
 * name. It then navigates to a LazyOperationElementBasedViewModel, passing only the encoded
 * context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Developer
{
    // A developer menu: one button per option, each opening the operation registered under the
    // option's value on a new element-based screen titled with the option's label.
    public abstract class SimpleDeveloperModeMenuOperation : IElementViewModelOperation<ElementViewModelOperationModel>
    {
        private readonly ISimpleNavigator _simpleNavigator;

        protected SimpleDeveloperModeMenuOperation(ISimpleNavigator simpleNavigator)
        {
            _simpleNavigator = simpleNavigator;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        // Label shown on the button -> registration name of the operation it opens.
        protected abstract IDictionary<string, string> GetMenuOptions();

        public IList<ElementSectionViewModel> CreateElementSections(ElementViewModelOperationModel model)
        {
            // Buttons follow the dictionary's enumeration order, which a plain Dictionary does not
            // define; each lambda captures its own option, so every button opens its own entry.
            var elements = GetMenuOptions()
                .Select(option => (ElementViewModel)new ElementActionViewModel(
                    new NonMvvmCrossAsyncCommand<string>(_ => OpenOperation(option.Key, option.Value)),
                    CallToActionStyleType.Tertiary,
                    option.Key))
                .ToList();

            return new List<ElementSectionViewModel>
            {
                new ElementSectionViewModel
                {
                    // One section with key 0 and a single collection holding every button; an
                    // empty dictionary gives an empty collection.
                    SectionKey = 0,
                    ElementCollections = new List<ElementCollectionViewModel>
                    {
                        new ElementCollectionViewModel
                        {
                            Elements = elements
                        }
                    }
                }
            };
        }

        private Task OpenOperation(string title, string operationName)
        {
            // The button's label doubles as the new screen's title.
            var context = new LazyOperationNavigationContext
            {
                Title = title,
                ElementOperationName = operationName
            };
            // The context reaches the navigator as text produced by NavigationDataEncoder, not as
            // an object.
            return _simpleNavigator.NavigateTo<LazyOperationElementBasedViewModel>(NavigationDataEncoder.Encode(context));
        }
    }
}
