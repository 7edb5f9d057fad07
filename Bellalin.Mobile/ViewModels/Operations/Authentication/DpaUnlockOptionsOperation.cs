/*
 * Builds the fixed unlock-options screen from the model's two commands; nothing else is read and
 * no state is kept. Each of the three sections holds one element collection whose context equals
 * the section key.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// The ways to unlock a locked policy, in three sections: why it is locked, the prompt to
    /// choose, then the options: photo ID (runs ContinueAction) or the questions online (runs
    /// UnlockPolicyQuestionsAction).
    /// </summary>
    public class DpaUnlockOptionsOperation : IElementSectionViewModelOperation<DpaUnlockOperationModel>
    {
        /// <summary>
        /// The name this operation is registered under, the same as the class name.
        /// </summary>
        public const string RegistrationName = "DpaUnlockOptionsOperation";

        public IBaseViewModel ContainingViewModel { get; set; }

        /// <summary>
        /// Photo ID uses ContinueAction as it is and is tagged with the data context "Photo"; the
        /// questions command takes no parameter, so it is wrapped in a string command that ignores
        /// its argument and runs UnlockPolicyQuestionsAction, tagged "Questions".
        /// </summary>
        public IList<ElementSectionViewModel> CreateElementSections(DpaUnlockOperationModel model)
        {
            return new List<ElementSectionViewModel>
            {
                Section("Header",
                    new ElementTextViewModel(DpaUnlockOperationStrings.OptionsHeader, ElementTextStyle.Title),
                    new ElementTextViewModel(DpaUnlockOperationStrings.OptionsDescription, ElementTextStyle.Body)),
                Section("Choose",
                    new ElementTextViewModel(DpaUnlockOperationStrings.OptionsChoose, ElementTextStyle.Bold)),
                Section("Options",
                    new ElementTextViewModel(DpaUnlockOperationStrings.PhotoOptionTitle, ElementTextStyle.Subheader),
                    new ElementTextViewModel(DpaUnlockOperationStrings.PhotoOptionDescription, ElementTextStyle.Body),
                    new ElementActionViewModel(model.ContinueAction, CallToActionStyleType.Primary, DpaUnlockOperationStrings.PhotoOptionAction) { DataContext = "Photo" },
                    new ElementTextViewModel(DpaUnlockOperationStrings.QuestionsOptionTitle, ElementTextStyle.Subheader),
                    new ElementTextViewModel(DpaUnlockOperationStrings.QuestionsOptionDescription, ElementTextStyle.Body),
                    new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => model.UnlockPolicyQuestionsAction.ExecuteAsync()),
                        CallToActionStyleType.Tertiary, DpaUnlockOperationStrings.QuestionsOptionAction) { DataContext = "Questions" })
            };
        }

        /// <summary>
        /// The elements are copied into a new list, so the section does not share the params array.
        /// </summary>
        private static ElementSectionViewModel Section(string key, params ElementViewModel[] elements) =>
            new ElementSectionViewModel
            {
                SectionKey = key,
                ElementCollections = new List<ElementCollectionViewModel>
                {
                    new ElementCollectionViewModel { Context = key, Elements = new List<ElementViewModel>(elements) }
                }
            };
    }
}
