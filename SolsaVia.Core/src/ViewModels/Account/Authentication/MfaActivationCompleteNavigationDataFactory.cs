/*
 * Builds the data for the MFA completion screen from a journey type and a completion type.
 * CreateMfaActivationCompleteNavigationData fills a new object in four steps: text, image, button
 * text, then analytics tags. Each step is a helper that decides from the two inputs. Only the text
 * and button-text steps read the injected resources; the image and tag steps use constants.
 * Completion type is treated as SUCCESS versus anything else, so every non-success value gets the
 * error content. The tag helpers throw InvalidOperationException for a journey type outside the
 * four they list.
 */
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using System;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    public class MfaActivationCompleteNavigationDataFactory : IMfaActivationCompleteNavigationDataFactory
    {
        private const string ImageNameSuccess = "mfa_activation_success";
        private const string ImageNameError = "mfa_activation_error";
        private const string DeactivationSuccessImageName = "mfa_deactivation_success";
        /// <summary>
        /// Source of the localized headings, bodies and button labels used by SetText and
        /// SetPrimaryButtonText.
        /// </summary>
        private readonly IMfaResources _mfaResources;

        public MfaActivationCompleteNavigationDataFactory(IMfaResources mfaResources)
        {
            _mfaResources = mfaResources;
        }

        /// <summary>
        /// The four helpers write separate properties, so their order does not change the result.
        /// SetTags runs last and is the only step that can throw, so an unlisted journey type fails
        /// after text and image are already set, and nothing is returned.
        /// </summary>
        public MfaActivationCompleteNavigationData CreateMfaActivationCompleteNavigationData(MfaJourneyType journeyType, MfaActivationCompletionType completionType)
        {
            MfaActivationCompleteNavigationData navigationData = new MfaActivationCompleteNavigationData();
            // JourneyType is copied onto the data because the completion view model later uses it
            // to pick its title and where to navigate.
            navigationData.JourneyType = journeyType;

            SetText(navigationData, journeyType, completionType);
            SetImage(navigationData, completionType, journeyType);
            SetPrimaryButtonText(navigationData, journeyType, completionType);
            SetTags(navigationData, journeyType, completionType);

            return navigationData;
        }

        private static void SetTags(MfaActivationCompleteNavigationData navigationData, MfaJourneyType journeyType, MfaActivationCompletionType completionType)
        {
            // Any completion type other than SUCCESS is tagged as an unknown error.
            if (completionType == MfaActivationCompletionType.SUCCESS)
            {
                SetTagsForSuccessCompletion(navigationData, journeyType);
            }
            else
            {
                SetTagsForUnknownErrorCompletion(navigationData, journeyType);
            }
        }

        private static void SetTagsForSuccessCompletion(MfaActivationCompleteNavigationData navigationData, MfaJourneyType mfaJourneyType)
        {
            // Each of the three tags below maps the four known journeys one to one. The discard
            // arm throws, so a new journey type needs an entry in every switch.
            navigationData.PageTag = mfaJourneyType switch
            {
                MfaJourneyType.LOGIN_ACTIVATION => StringResources.Analytics.MfaTags.MfaLoginActivationSuccessPageTag,
                MfaJourneyType.SETTINGS_ACTIVATION => StringResources.Analytics.MfaTags.MfaSettingsActivationSuccessPageTag,
                MfaJourneyType.SETTINGS_DEACTIVATION => StringResources.Analytics.MfaTags.MfaDeactivationSuccessPageTag,
                MfaJourneyType.DPA_UNLOCK_ACTIVATION => StringResources.Analytics.MfaTags.MfaDpaUnlockActivationSuccessPageTag,
                _ => throw new InvalidOperationException()
            };

            navigationData.CloseButtonTag = mfaJourneyType switch
            {
                MfaJourneyType.LOGIN_ACTIVATION => StringResources.Analytics.MfaTags.MfaLoginActivationSuccessCloseAction,
                MfaJourneyType.SETTINGS_ACTIVATION => StringResources.Analytics.MfaTags.MfaSettingsActivationSuccessCloseAction,
                MfaJourneyType.SETTINGS_DEACTIVATION => StringResources.Analytics.MfaTags.MfaDeactivationSuccessCloseAction,
                MfaJourneyType.DPA_UNLOCK_ACTIVATION => StringResources.Analytics.MfaTags.MfaDpaUnlockActivationSuccessCloseAction,
                _ => throw new InvalidOperationException()
            };

            navigationData.PrimaryButtonTag = mfaJourneyType switch
            {
                MfaJourneyType.LOGIN_ACTIVATION => StringResources.Analytics.MfaTags.MfaLoginActivationSuccessOpenSolsaViaAction,
                MfaJourneyType.SETTINGS_ACTIVATION => StringResources.Analytics.MfaTags.MfaSettingsActivationSuccessDoneAction,
                MfaJourneyType.SETTINGS_DEACTIVATION => StringResources.Analytics.MfaTags.MfaDeactivationSuccessDoneAction,
                MfaJourneyType.DPA_UNLOCK_ACTIVATION => StringResources.Analytics.MfaTags.MfaDpaUnlockActivationSuccessDoneAction,
                _ => throw new InvalidOperationException()
            };
        }

        /// <summary>
        /// Mirrors the success helper with error tags. For example, SETTINGS_DEACTIVATION gets the
        /// deactivation unknown-error page, close and back-to-settings tags.
        /// </summary>
        private static void SetTagsForUnknownErrorCompletion(MfaActivationCompleteNavigationData navigationData, MfaJourneyType mfaJourneyType)
        {
            navigationData.PageTag = mfaJourneyType switch
            {
                MfaJourneyType.LOGIN_ACTIVATION => StringResources.Analytics.MfaTags.MfaLoginActivationUnknownErrorPageTag,
                MfaJourneyType.SETTINGS_ACTIVATION => StringResources.Analytics.MfaTags.MfaSettingsActivationUnknownErrorPageTag,
                MfaJourneyType.SETTINGS_DEACTIVATION => StringResources.Analytics.MfaTags.MfaDeactivationUnknownErrorPageTag,
                MfaJourneyType.DPA_UNLOCK_ACTIVATION => StringResources.Analytics.MfaTags.MfaDpaUnlockActivationUnknownErrorPageTag,
                _ => throw new InvalidOperationException()
            };

            navigationData.CloseButtonTag = mfaJourneyType switch
            {
                MfaJourneyType.LOGIN_ACTIVATION => StringResources.Analytics.MfaTags.MfaLoginActivationUnknownErrorCloseAction,
                MfaJourneyType.SETTINGS_ACTIVATION => StringResources.Analytics.MfaTags.MfaSettingsActivationUnknownErrorCloseAction,
                MfaJourneyType.SETTINGS_DEACTIVATION => StringResources.Analytics.MfaTags.MfaDeactivationUnknownErrorCloseAction,
                MfaJourneyType.DPA_UNLOCK_ACTIVATION => StringResources.Analytics.MfaTags.MfaDpaUnlockActivationUnknownErrorCloseAction,
                _ => throw new InvalidOperationException()
            };

            // The DPA unlock error primary tag is a back-to-settings action, while its button text
            // from SetPrimaryButtonText is ReturnToDashboard.
            navigationData.PrimaryButtonTag = mfaJourneyType switch
            {
                MfaJourneyType.LOGIN_ACTIVATION => StringResources.Analytics.MfaTags.MfaLoginActivationUnknownErrorOpenSolsaViaAction,
                MfaJourneyType.SETTINGS_ACTIVATION => StringResources.Analytics.MfaTags.MfaSettingsActivationUnknownErrorBackToSettingsAction,
                MfaJourneyType.SETTINGS_DEACTIVATION => StringResources.Analytics.MfaTags.MfaDeactivationUnknownErrorBackToSettingsAction,
                MfaJourneyType.DPA_UNLOCK_ACTIVATION => StringResources.Analytics.MfaTags.MfaDpaUnlockActivationUnknownErrorBackToSettingsAction,
                _ => throw new InvalidOperationException()
            };
        }

        private void SetPrimaryButtonText(MfaActivationCompleteNavigationData navigationData, MfaJourneyType journeyType, MfaActivationCompletionType completionType)
        {
            // Arms are tried in order, so login and DPA unlock get their label whatever the
            // outcome. Examples: SETTINGS_ACTIVATION with SUCCESS gives Done;
            // SETTINGS_DEACTIVATION with a failure gives BackToSettings; LOGIN_ACTIVATION with a
            // failure still gives OpenDashboard.
            navigationData.PrimaryButtonText = journeyType switch
            {
                MfaJourneyType.LOGIN_ACTIVATION => _mfaResources.OpenDashboard,
                MfaJourneyType.DPA_UNLOCK_ACTIVATION => _mfaResources.ReturnToDashboard,
                _ when completionType == MfaActivationCompletionType.SUCCESS => _mfaResources.Done,
                _ => _mfaResources.BackToSettings
            };
        }

        private static void SetImage(MfaActivationCompleteNavigationData navigationData, MfaActivationCompletionType completionType, MfaJourneyType journeyType)
        {
            // Only deactivation has its own success image. Every failure shares the error image
            // whatever the journey, and every other successful journey uses the general success
            // image.
            switch (journeyType)
            {
                case MfaJourneyType.SETTINGS_DEACTIVATION:
                    navigationData.ImageName = completionType == MfaActivationCompletionType.SUCCESS ? DeactivationSuccessImageName : ImageNameError;
                    break;
                default:
                    navigationData.ImageName = completionType == MfaActivationCompletionType.SUCCESS ? ImageNameSuccess : ImageNameError;
                    break;
            }
        }

        private void SetText(MfaActivationCompleteNavigationData navigationData, MfaJourneyType journeyType, MfaActivationCompletionType completionType)
        {
            switch (completionType)
            {
                case MfaActivationCompletionType.SUCCESS:
                    // A successful deactivation gets an empty heading, so its body text carries
                    // the whole message.
                    navigationData.HeadingText = journeyType switch
                    {
                        MfaJourneyType.SETTINGS_DEACTIVATION => string.Empty,
                        _ => _mfaResources.SuccessHeading,
                    };
                    navigationData.BodyText = journeyType switch
                    {
                        MfaJourneyType.SETTINGS_DEACTIVATION => _mfaResources.DeactivationSuccessBody,
                        _ => _mfaResources.SuccessBody,
                    };
                    break;
                default:
                    // Failures use the unknown-error texts, with deactivation-specific wording
                    // only for SETTINGS_DEACTIVATION. This switch does not throw for unlisted
                    // journeys.
                    navigationData.HeadingText = journeyType switch
                    {
                        MfaJourneyType.SETTINGS_DEACTIVATION => _mfaResources.DeactivationUnknownErrorHeading,
                        _ => _mfaResources.UnknownErrorHeading,
                    };
                    navigationData.BodyText = journeyType switch
                    {
                        MfaJourneyType.SETTINGS_DEACTIVATION => _mfaResources.DeactivationUnknownErrorBody,
                        _ => _mfaResources.UnknownErrorBody,
                    };
                    break;
            }
        }
    }
}
