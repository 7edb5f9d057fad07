/*
 * Builds the help page navigation data for each MFA journey. CreateHelpNavigationData fills one
 * new object in three passes: analytics tags, help body text and phone number. Each pass switches
 * on the journey type and writes its own fields, so the order of the passes does not affect the
 * result. Login, ResetPassword and Deactivation share the five-section login help and a call
 * number. The three activation journeys get the three-section activation help, no phone number and
 * no call tag. A journey type that matches no case leaves the matching fields unassigned.
 */
using System.Collections.Generic;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    public class MfaHelpNavigationDataFactory : IMfaHelpNavigationDataFactory
    {
        private readonly IMfaResources _mfaResources;

        public MfaHelpNavigationDataFactory(IMfaResources mfaResources)
        {
            _mfaResources = mfaResources;
        }

        /// <summary>
        /// Every call returns a new object, so callers can change or encode the result without
        /// touching another caller's data.
        /// </summary>
        public MfaHelpNavigationData CreateHelpNavigationData(MfaJourneyType journeyType)
        {
            MfaHelpNavigationData helpNavigationData = new MfaHelpNavigationData();
            SetTags(helpNavigationData, journeyType);
            SetBodyText(helpNavigationData, journeyType);
            SetPhoneNumber(helpNavigationData, journeyType);

            return helpNavigationData;
        }

        private void SetTags(MfaHelpNavigationData helpNavigationData, MfaJourneyType journeyType)
        {
            // Only Login, ResetPassword and Deactivation set CallButtonTag, matching
            // SetPhoneNumber, which gives only those journeys a number to call.
            switch (journeyType)
            {
                case MfaJourneyType.Login:
                    // The tags are read from the analytics MfaTags class by full namespace,
                    // because this file has no using for it.
                    helpNavigationData.CloseButtonTag = StringResources.Analytics.MfaTags.MfaLoginHelpCloseAction;
                    helpNavigationData.PageTag = StringResources.Analytics.MfaTags.MfaLoginHelpPageTag;
                    helpNavigationData.CallButtonTag = StringResources.Analytics.MfaTags.MfaLoginHelpCallAction;
                    break;
                case MfaJourneyType.Activation:
                    helpNavigationData.CloseButtonTag = StringResources.Analytics.MfaTags.MfaLoginActivationHelpCloseAction;
                    helpNavigationData.PageTag = StringResources.Analytics.MfaTags.MfaLoginActivationHelpPageTag;
                    break;
                case MfaJourneyType.SettingsActivation:
                    helpNavigationData.CloseButtonTag = StringResources.Analytics.MfaTags.MfaSettingsActivationHelpCloseAction;
                    helpNavigationData.PageTag = StringResources.Analytics.MfaTags.MfaSettingsActivationHelpPageTag;
                    break;
                case MfaJourneyType.DpaUnlockActivation:
                    helpNavigationData.CloseButtonTag = StringResources.Analytics.MfaTags.MfaDpaUnlockActivationHelpCloseAction;
                    helpNavigationData.PageTag = StringResources.Analytics.MfaTags.MfaDpaUnlockActivationHelpPageTag;
                    break;
                case MfaJourneyType.ResetPassword:
                    helpNavigationData.CloseButtonTag = StringResources.Analytics.MfaTags.MfaResetPasswordHelpCloseAction;
                    helpNavigationData.PageTag = StringResources.Analytics.MfaTags.MfaResetPasswordHelpPageTag;
                    helpNavigationData.CallButtonTag = StringResources.Analytics.MfaTags.MfaResetPasswordHelpCallAction;
                    break;
                case MfaJourneyType.Deactivation:
                    helpNavigationData.CloseButtonTag = StringResources.Analytics.MfaTags.MfaDeactivationHelpCloseAction;
                    helpNavigationData.PageTag = StringResources.Analytics.MfaTags.MfaDeactivationHelpPageTag;
                    helpNavigationData.CallButtonTag = StringResources.Analytics.MfaTags.MfaDeactivationHelpCallAction;
                    break;
            }
        }

        private void SetBodyText(MfaHelpNavigationData helpNavigationData, MfaJourneyType journeyType)
        {
            switch (journeyType)
            {
                // The three journeys fall through to one list, so changing the login help text
                // changes all three of their help pages at once.
                case MfaJourneyType.Login:
                case MfaJourneyType.ResetPassword:
                case MfaJourneyType.Deactivation:
                    // The list order sets the order of the heading and body pairs the help page
                    // receives: one to five for these journeys.
                    helpNavigationData.BodyText = new List<(string heading, string body)>
                    {
                        (_mfaResources.LoginHelpHeadingOne, _mfaResources.LoginHelpBodyOne),
                        (_mfaResources.LoginHelpHeadingTwo, _mfaResources.LoginHelpBodyTwo),
                        (_mfaResources.LoginHelpHeadingThree, _mfaResources.LoginHelpBodyThree),
                        (_mfaResources.LoginHelpHeadingFour, _mfaResources.LoginHelpBodyFour),
                        (_mfaResources.LoginHelpHeadingFive, _mfaResources.LoginHelpBodyFive)
                    };
                    break;
                case MfaJourneyType.Activation:
                case MfaJourneyType.SettingsActivation:
                case MfaJourneyType.DpaUnlockActivation:
                    // The activation journeys get three heading and body pairs from the activation
                    // resources.
                    helpNavigationData.BodyText = new List<(string heading, string body)>
                    {
                        (_mfaResources.ActivationHelpHeadingOne, _mfaResources.ActivationHelpBodyOne),
                        (_mfaResources.ActivationHelpHeadingTwo, _mfaResources.ActivationHelpBodyTwo),
                        (_mfaResources.ActivationHelpHeadingThree, _mfaResources.ActivationHelpBodyThree)
                    };
                    break;
            }
        }

        private void SetPhoneNumber(MfaHelpNavigationData helpNavigationData, MfaJourneyType journeyType)
        {
            // The activation journeys are left out, so their PhoneNumber stays at whatever value
            // MfaHelpNavigationData starts with.
            switch (journeyType)
            {
                case MfaJourneyType.Login:
                case MfaJourneyType.ResetPassword:
                case MfaJourneyType.Deactivation:
                    helpNavigationData.PhoneNumber = _mfaResources.LoginHelpPhoneNumber;
                    break;
            }
        }
    }
}
