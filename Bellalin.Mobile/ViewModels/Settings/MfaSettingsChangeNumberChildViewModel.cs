/*
 * Builds one element section that tells the user how to change the number two-step verification
 * codes go to. The section has a body text, the contact number as a tappable link, and the contact
 * days and hours as detail text. This class sets no sections until SetUp runs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Components.Phone;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.ViewModels.Settings
{
    /// <summary>
    /// How to change the number two-step verification codes go to: call us (the number, when tapped,
    /// is dialled), with the opening days and hours.
    /// </summary>
    public class MfaSettingsChangeNumberChildViewModel : ElementSectionsChildViewModel, IMfaSettingsChangeNumberChildViewModel
    {
        private readonly IMfaResources _mfaResources;
        private readonly IPhoneDialer _phoneDialer;

        public MfaSettingsChangeNumberChildViewModel(IMfaResources mfaResources, IPhoneDialer phoneDialer)
        {
            _mfaResources = mfaResources;
            _phoneDialer = phoneDialer;
        }

        /// <summary>
        /// Each call to SetUp replaces the whole section list, so only the callback from the latest
        /// call runs.
        /// </summary>
        public void SetUp(Action contactActionCallback)
        {
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("MfaSettingsChangeNumber",
                    new ElementTextViewModel(_mfaResources.ChangeNumberDescription, ElementTextStyle.Body),
                    new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ =>
                    {
                        // The callback may be null and runs before dialling. The same contact text
                        // that the link shows is the number that gets dialled.
                        contactActionCallback?.Invoke();
                        _phoneDialer.DialNumber(_mfaResources.ChangeNumberContact);
                        return Task.CompletedTask;
                    }), CallToActionStyleType.Link, _mfaResources.ChangeNumberContact),
                    new ElementTextViewModel(_mfaResources.ChangeNumberContactDays, ElementTextStyle.Detail),
                    new ElementTextViewModel(_mfaResources.ChangeNumberContactHours, ElementTextStyle.Detail))
            };
        }
    }
}
