/*
 * Builds a two-section screen from its model alone: the texts and the onward command come from the
 * caller, and the operation keeps no state.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// The end of a two-step verification journey (registered as "MfaActivationCompleteOperation"):
    /// the heading and text the journey's outcome chose, and its onward button.
    /// </summary>
    public class MfaActivationCompleteOperation : IElementSectionViewModelOperation<MfaActivationCompleteOperationModel>
    {
        public const string RegistrationName = "MfaActivationCompleteOperation";

        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementSectionViewModel> CreateElementSections(MfaActivationCompleteOperationModel model)
        {
            // A null model throws before anything is built.
            if (model == null) throw new ArgumentNullException(nameof(model));
            // A null or empty HeadingText hands CreateSection null in place of a heading element,
            // and the body text is used as given. The primary button runs the model's command
            // directly.
            return new List<ElementSectionViewModel>
            {
                ElementSectionsChildViewModel.CreateSection("MfaActivationCompleteInfo",
                    string.IsNullOrEmpty(model.HeadingText) ? null : new ElementTextViewModel(model.HeadingText, ElementTextStyle.Heading1),
                    new ElementTextViewModel(model.BodyText, ElementTextStyle.Body)),
                ElementSectionsChildViewModel.CreateSection("MfaActivationCompleteActions",
                    new ElementActionViewModel(model.HandleOnwardNavigationCommand, CallToActionStyleType.Primary, model.PrimaryButtonText))
            };
        }
    }
}
