/*
 * Builds the post-unlock verification prompt as one section with a title, a body and two actions.
 * Neither action navigates. Each only raises OnUserEvent with its own event type, which leaves the
 * response to the subscriber, and then completes at once. SetUp must be called before the sections
 * are shown.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Navigation.Data;

namespace Bellalin.Mobile.ViewModels.Resources.Authentication
{
    /// <summary>
    /// After a photo ID unlock: the offer to set up two-step verification (raises SET_UP_TAP) or to
    /// go back to the dashboard (raises RETURN_TO_DASHBOARD_TAP).
    /// </summary>
    public class MfaActivationPromptDpaUnlockChildViewModel : ElementSectionsChildViewModel, IMfaActivationPromptDpaUnlockChildViewModel
    {
        /// <summary>
        /// With no subscriber, a tap does nothing.
        /// </summary>
        public event EventHandler<MfaActivationPromptDpaUnlockEventType> OnUserEvent;

        public void SetUp()
        {
            // Each call replaces the whole section list.
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Prompt",
                    new ElementTextViewModel(MfaActivationPromptDpaUnlockChildStrings.Header, ElementTextStyle.Title),
                    new ElementTextViewModel(MfaActivationPromptDpaUnlockChildStrings.Body, ElementTextStyle.Body),
                    CreateAction(MfaActivationPromptDpaUnlockChildStrings.SetUp, () => Raise(MfaActivationPromptDpaUnlockEventType.SET_UP_TAP), "SetUp"),
                    CreateAction(MfaActivationPromptDpaUnlockChildStrings.ReturnToDashboard, () => Raise(MfaActivationPromptDpaUnlockEventType.RETURN_TO_DASHBOARD_TAP),
                        "ReturnToDashboard", CallToActionStyleType.Link))
            };
        }

        /// <summary>
        /// Raises the event synchronously within the tap and returns a completed Task, so that it
        /// fits the Task-returning action that CreateAction takes.
        /// </summary>
        private Task Raise(MfaActivationPromptDpaUnlockEventType eventType)
        {
            OnUserEvent?.Invoke(this, eventType);
            return Task.CompletedTask;
        }
    }
}
