/*
 * Returns placeholder sections until the model is loaded with tabs, then a single section holding
 * a tabs element built from those tabs.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// The pension screen's sections: two empty ones (keys 0 and 1) while the pension loads, then
    /// section 0 holding the details/manage tabs.
    /// </summary>
    public class PensionOperation : IPensionOperation
    {
        public IBaseViewModel ContainingViewModel { get; set; }

        public ElementTabsViewModel TabsViewModel { get; private set; }

        public IList<ElementSectionViewModel> CreateElementSections(PensionOperationModel model)
        {
            // A null model, the loading state and missing tabs all give the same two empty
            // sections keyed 0 and 1. TabsViewModel keeps whatever the last full build set.
            if (model == null || model.IsLoading || model.Tabs == null)
            {
                return new List<ElementSectionViewModel>
                {
                    new ElementSectionViewModel { SectionKey = 0 },
                    new ElementSectionViewModel { SectionKey = 1 }
                };
            }

            // A new tabs element is made on every full build and exposed through TabsViewModel, so
            // callers read the one currently shown.
            TabsViewModel = new ElementTabsViewModel(model.Tabs);
            return new List<ElementSectionViewModel>
            {
                new ElementSectionViewModel
                {
                    SectionKey = 0,
                    ElementCollections = new List<ElementCollectionViewModel>
                    {
                        new ElementCollectionViewModel { Elements = new List<ElementViewModel> { TabsViewModel } }
                    }
                }
            };
        }
    }
}
