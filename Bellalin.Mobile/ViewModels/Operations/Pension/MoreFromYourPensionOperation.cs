/*
 * Lays out two sections keyed 0 and 1: a heading that names the product over a three-item bulleted
 * list, then a single primary button that runs the model's command.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Pension;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    // Builds the "more from your pension" page; registered under its class name: what else the
    // customer can do with this pension online, and the button that opens it signed in.
    public class MoreFromYourPensionOperation : IElementSectionViewModelOperation<MoreFromYourPensionOperationModel>
    {
        public IBaseViewModel ContainingViewModel { get; set; }

        /// <summary>
        /// If PensionProduct is null, string.Format writes its name as empty text, and the heading
        /// still builds.
        /// </summary>
        public IList<ElementSectionViewModel> CreateElementSections(MoreFromYourPensionOperationModel model) =>
            new List<ElementSectionViewModel>
            {
                Section(0, new ElementTextViewModel(string.Format(PensionPlanningStrings.MoreFromHeaderFormat, model.PensionProduct?.DisplayName), ElementTextStyle.Heading1),
                    new ElementBulletedListViewModel(new List<string> { PensionPlanningStrings.MoreFromStatements, PensionPlanningStrings.MoreFromDetails, PensionPlanningStrings.MoreFromContributions })),
                Section(1, new ElementActionViewModel(model.MoreFromYourPensionAction, CallToActionStyleType.Primary, PensionPlanningStrings.MoreFromAction) { DataContext = "MoreFromYourPension" })
            };

        /// <summary>
        /// Unlike the Section helper in ElementFormOperation, the key here is an int written into
        /// the collection's Context as text (0 becomes "0"), and null elements are kept rather than
        /// dropped.
        /// </summary>
        private static ElementSectionViewModel Section(int key, params ElementViewModel[] elements) =>
            new ElementSectionViewModel
            {
                SectionKey = key,
                ElementCollections = new List<ElementCollectionViewModel> { new ElementCollectionViewModel { Context = key.ToString(), Elements = elements } }
            };
    }
}
