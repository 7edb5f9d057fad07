/*
 * Builds the biometric set-up offer as two sections: a heading and body text naming the device's
 * method, then an accept button and a not-now link. The body and the accept label insert the
 * method name from IBiometricsResources into string formats. Each button runs one of the model's
 * two delegates.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// The biometric set-up offer after a first sign-in (registered as "SetupBiometricsOperation"):
    /// section 0 says what the device's method does, section 1 holds turn on and not now.
    /// </summary>
    public class SetupBiometricsOperation : IElementSectionViewModelOperation<SetupBiometricsOperationModel>
    {
        public const string RegistrationName = "SetupBiometricsOperation";

        private readonly IBiometricsResources _biometricsResources;

        public SetupBiometricsOperation(IBiometricsResources biometricsResources)
        {
            _biometricsResources = biometricsResources;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementSectionViewModel> CreateElementSections(SetupBiometricsOperationModel model)
        {
            // A null model is rejected at once, since both commands below capture it.
            if (model == null) throw new ArgumentNullException(nameof(model));
            // Read once so that the body and the accept label name the same method.
            var method = _biometricsResources.Method;
            // Each command ignores its string parameter and reads the model's delegate only when
            // tapped, so a delegate may be set after the sections are built but must be set by
            // then.
            return new List<ElementSectionViewModel>
            {
                ElementSectionsChildViewModel.CreateSection("SetupBiometricsGeneral",
                    new ElementTextViewModel(_biometricsResources.HeaderText, ElementTextStyle.Heading1),
                    new ElementTextViewModel(string.Format(SecurityOperationStrings.SetupBiometricsBody, method), ElementTextStyle.Body)),
                ElementSectionsChildViewModel.CreateSection("SetupBiometricsActions",
                    new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => model.AcceptBiometrics(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                        CallToActionStyleType.Primary, string.Format(SecurityOperationStrings.SetupBiometricsAccept, method)),
                    new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => model.DeclineBiometrics(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                        CallToActionStyleType.Link, SecurityOperationStrings.NotNow))
            };
        }
    }
}
