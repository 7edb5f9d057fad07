/*
 * Builds a home claim's three sections when SetUp is called: call lines, the online claim and the
 * data notice. The commands are captured in action lambdas, so they run when an action is tapped,
 * not during SetUp. The online claim command receives the policy number passed to SetUp. Both call
 * lines come from CreateCallAction, which ties each number to its own event type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Resources.Products.Claim;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;

namespace Bellalin.Mobile.ViewModels.Products.Claim
{
    /// <summary>
    /// A home claim's content: the home insurance and home emergency claims lines (a tap raises
    /// OnClickEvent, then offers the call), the online claim (the command gets the policy number)
    /// and the notice on how the claim's data is used (its link runs the privacy command).
    /// </summary>
    public class HomeClaimChildViewModel : ElementSectionsChildViewModel, IHomeClaimChildViewModel
    {
        private readonly IConfirmationDialer _confirmationDialer;

        public HomeClaimChildViewModel(IConfirmationDialer confirmationDialer)
        {
            _confirmationDialer = confirmationDialer;
        }

        public event EventHandler<HomeClaimEventType> OnClickEvent;

        /// <summary>
        /// Replaces ElementSections, so calling SetUp again rebuilds all three sections from the
        /// new arguments.
        /// </summary>
        public void SetUp(string policyNumber, IAsyncCommand privacyPolicyCommand, IAsyncCommand<string> onlineClaimCommand)
        {
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Call",
                    new ElementTextViewModel(HomeClaimChildStrings.CallTitle, ElementTextStyle.Title),
                    new ElementTextViewModel(HomeClaimChildStrings.HomeInsurance, ElementTextStyle.Bold),
                    CreateCallAction(HomeClaimChildStrings.HomeInsuranceNumber, HomeClaimEventType.CallHomeInsuranceTapped),
                    new ElementTextViewModel(HomeClaimChildStrings.EmergencyCover, ElementTextStyle.Bold),
                    CreateCallAction(HomeClaimChildStrings.EmergencyCoverNumber, HomeClaimEventType.CallEmergencyCoverTapped),
                    new ElementTextViewModel(HomeClaimChildStrings.LinesOpen, ElementTextStyle.Body)),
                CreateSection("Online",
                    new ElementTextViewModel(HomeClaimChildStrings.OnlineTitle, ElementTextStyle.Title),
                    new ElementTextViewModel(HomeClaimChildStrings.OnlineDescription, ElementTextStyle.Body),
                    CreateAction(HomeClaimChildStrings.OnlineAction, () => onlineClaimCommand.ExecuteAsync(policyNumber), "OnlineClaim")),
                CreateSection("DataNotice",
                    new ElementTextViewModel(HomeClaimChildStrings.DataNotice, ElementTextStyle.Body),
                    CreateAction(HomeClaimChildStrings.DataNoticeAction, () => privacyPolicyCommand.ExecuteAsync(), "DataNotice", CallToActionStyleType.Link))
            };
        }

        /// <summary>
        /// Builds one call line whose label is the number formatted with CallFormat. The event
        /// type's name, for example "CallHomeInsuranceTapped", becomes the action's key.
        /// </summary>
        private ElementActionViewModel CreateCallAction(string number, HomeClaimEventType eventType) =>
            CreateAction(string.Format(HomeClaimChildStrings.CallFormat, number), () =>
            {
                // The tap is reported with this line's event type before the dial is requested.
                OnClickEvent?.Invoke(this, eventType);
                // Dial is not awaited, so the action completes at once.
                _confirmationDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = number });
                return Task.CompletedTask;
            }, eventType.ToString());
    }
}
