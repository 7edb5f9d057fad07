/*
 * Builds two content screens. Each has a section of text keyed 0 and a section keyed 1 that holds
 * one primary button. The future screen takes the forecaster command itself as its model, while
 * the guidance screen takes the booking command from its model.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using static SolsaVia.Core.ViewModels.Pensions.Operations.PensionElements;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// The future of your pension (registered as "FutureOfYourPensionOperation"): the ways a pension
    /// can be taken at retirement, then the online forecaster the command opens.
    /// </summary>
    public class FutureOfYourPensionOperation : IElementSectionViewModelOperation<IAsyncCommand<string>>
    {
        public const string RegistrationName = "FutureOfYourPensionOperation";

        public IBaseViewModel ContainingViewModel { get; set; }

        /// <summary>
        /// launchForecaster becomes the button's command as given, and the three options show as a
        /// bulleted list in this order. Unlike rows built with Action, the button is created even
        /// when the command is null, because Section drops only null elements.
        /// </summary>
        public IList<ElementSectionViewModel> CreateElementSections(IAsyncCommand<string> launchForecaster) =>
            new List<ElementSectionViewModel>
            {
                Section(0, new ElementViewModel[]
                {
                    new ElementTextViewModel(PensionPlanningStrings.FutureHeader, ElementTextStyle.Heading1),
                    new ElementTextViewModel(PensionPlanningStrings.FutureBody, ElementTextStyle.Body),
                    new ElementBulletedListViewModel(new List<string> { PensionPlanningStrings.FutureOptionIncome, PensionPlanningStrings.FutureOptionAnnuity, PensionPlanningStrings.FutureOptionLumpSum })
                }),
                Section(1, new ElementViewModel[]
                {
                    new ElementActionViewModel(launchForecaster, CallToActionStyleType.Primary, PensionPlanningStrings.LaunchForecaster) { DataContext = "LaunchForecaster" }
                })
            };
    }

    /// <summary>
    /// Book a guidance call (registered as "BookGuidanceCallOperation"): what the free guidance
    /// session offers, and the button that books the call online.
    /// </summary>
    public class BookGuidanceCallOperation : IElementSectionViewModelOperation<BookGuidanceCallOperationModel>
    {
        public const string RegistrationName = "BookGuidanceCallOperation";

        public IBaseViewModel ContainingViewModel { get; set; }

        /// <summary>
        /// Same layout as the future screen: heading and body in section 0, and the button alone in
        /// section 1. The button is tagged through DataContext, separately from its shown text.
        /// </summary>
        public IList<ElementSectionViewModel> CreateElementSections(BookGuidanceCallOperationModel model) =>
            new List<ElementSectionViewModel>
            {
                Section(0, new ElementViewModel[]
                {
                    new ElementTextViewModel(PensionPlanningStrings.GuidanceHeader, ElementTextStyle.Heading1),
                    new ElementTextViewModel(PensionPlanningStrings.GuidanceBody, ElementTextStyle.Body)
                }),
                Section(1, new ElementViewModel[]
                {
                    new ElementActionViewModel(model.BookCallAction, CallToActionStyleType.Primary, PensionPlanningStrings.GuidanceAction) { DataContext = "BookCall" }
                })
            };
    }
}
