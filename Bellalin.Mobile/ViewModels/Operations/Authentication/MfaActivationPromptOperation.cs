/*
 * Builds a fixed two-section screen. The texts and button labels come from the injected MFA
 * resources, and the model only supplies the two commands the buttons run. Nothing is kept between
 * calls, so each call builds fresh elements.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// The offer to turn two-step verification on after signing in (registered as
    /// "MfaActivationPromptOperation"): what it is and why, then continue or set up later.
    /// </summary>
    public class MfaActivationPromptOperation : IElementSectionViewModelOperation<MfaActivationPromptOperationModel>
    {
        public const string RegistrationName = "MfaActivationPromptOperation";

        private readonly IMfaResources _mfaResources;

        public MfaActivationPromptOperation(IMfaResources mfaResources)
        {
            _mfaResources = mfaResources;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementSectionViewModel> CreateElementSections(MfaActivationPromptOperationModel model)
        {
            // A null model throws, but the commands themselves are not checked and are bound as
            // given.
            if (model == null) throw new ArgumentNullException(nameof(model));
            // The info section holds a heading, a body, a subheader and a second body, in that
            // order. The actions section puts the primary Continue button above the set-up-later
            // link.
            return new List<ElementSectionViewModel>
            {
                ElementSectionsChildViewModel.CreateSection("MfaActivationPromptInfo",
                    new ElementTextViewModel(_mfaResources.WhatIsMfaHeader, ElementTextStyle.Heading1),
                    new ElementTextViewModel(_mfaResources.WhatIsMfaBody, ElementTextStyle.Body),
                    new ElementTextViewModel(_mfaResources.WhyMfaHeader, ElementTextStyle.Subheader),
                    new ElementTextViewModel(_mfaResources.WhyMfaBody, ElementTextStyle.Body)),
                ElementSectionsChildViewModel.CreateSection("MfaActivationPromptActions",
                    new ElementActionViewModel(model.EnableMfaCommand, CallToActionStyleType.Primary, _mfaResources.Continue),
                    new ElementActionViewModel(model.SkipCommand, CallToActionStyleType.Link, _mfaResources.SetupLater))
            };
        }
    }
}
