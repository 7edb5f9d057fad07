/*
 * Builds an info block and a single Continue button, and stores the model so that the button can
 * reach the presenter and DisableMfaCommand later. CreateElementSections must therefore run before
 * any tap. Continue shows progress, requests a code, dismisses progress, and only then branches.
 * Any outcome other than Success shows the generic error alert through
 * MfaFactorVerifyOperation.ShowAlert, and nothing moves on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// The first step of turning two-step verification off (registered as
    /// "MfaDeactivationOperation"): the warning, then continue sends a code to the registered number
    /// and DisableMfaCommand gets where it went and the quiet window.
    /// </summary>
    public class MfaDeactivationOperation : IElementSectionViewModelOperation<MfaDeactivationOperationModel>
    {
        public const string RegistrationName = "MfaDeactivationOperation";

        private readonly IMfaBehavior _mfaBehavior;
        private readonly IMfaResources _mfaResources;
        private MfaDeactivationOperationModel _model;

        public MfaDeactivationOperation(IMfaBehavior mfaBehavior, IMfaResources mfaResources)
        {
            _mfaBehavior = mfaBehavior;
            _mfaResources = mfaResources;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementSectionViewModel> CreateElementSections(MfaDeactivationOperationModel model)
        {
            // A null model throws here rather than later, when Continue reads it.
            _model = model ?? throw new ArgumentNullException(nameof(model));
            // The Continue command ignores its string argument and is created with
            // ExecuteIfNotAlreadyExecuting.
            return new List<ElementSectionViewModel>
            {
                ElementSectionsChildViewModel.CreateSection("MfaDeactivationInfo",
                    new ElementTextViewModel(_mfaResources.DeactivationHeader, ElementTextStyle.Heading1),
                    new ElementTextViewModel(_mfaResources.DeactivationBody, ElementTextStyle.Body)),
                ElementSectionsChildViewModel.CreateSection("MfaDeactivationActions",
                    new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => Continue(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                        CallToActionStyleType.Primary, _mfaResources.Continue))
            };
        }

        private async Task Continue()
        {
            var presenter = _model.SimplePopupPresenter;
            // With no presenter, no progress is shown, but the request still goes ahead.
            presenter?.ShowProgress(string.Empty);
            var result = await _mfaBehavior.GenerateFactor(null);
            if (presenter != null)
                await presenter.DismissProgressAsync();
            // A null ResultData counts as failure, and so does QuietWindowActive, which gets the
            // generic error here. Example: Success with a quiet window of 30 passes (contact
            // detail, "30") to the command, with the number formatted in the invariant culture.
            if (result.ResultData?.Status == MfaFactorGenerationStatus.Success)
                await _model.DisableMfaCommand.ExecuteAsync((result.ResultData.FactorContactDetail,
                    result.ResultData.GenerateOtpQuietWindowRemaining.ToString(CultureInfo.InvariantCulture)));
            else
                MfaFactorVerifyOperation.ShowAlert(presenter, _mfaResources.UnknownErrorBody, _mfaResources.UnknownErrorHeading);
        }
    }
}
