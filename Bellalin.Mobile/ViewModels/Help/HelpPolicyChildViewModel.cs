/*
 * Fills a policy help screen with two element sections, Contact and Description. SetUp fetches the
 * policy's support details when a policy number is given. It takes the phone number and opening
 * hours from those details where present and from the provider's defaults otherwise, then builds
 * the elements. The call action and the description link each raise UserEvent before doing their
 * work, so a listener hears of the tap even if the dial or the link then fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Support;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;

namespace Bellalin.Mobile.ViewModels.Help
{
    /// <summary>
    /// A policy help screen's content: the screen's texts, the number to call and the opening
    /// hours (the policy's own support line, else the screen's defaults), and the description's
    /// link. A call tap raises CallAction, the link Website.
    /// </summary>
    public class HelpPolicyChildViewModel : ElementSectionsChildViewModel, IHelpPolicyChildViewModel
    {
        private readonly IPolicySupportBehavior _policySupportBehavior;
        private readonly IConfirmationDialer _confirmationDialer;

        public HelpPolicyChildViewModel(IPolicySupportBehavior policySupportBehavior, IConfirmationDialer confirmationDialer)
        {
            _policySupportBehavior = policySupportBehavior;
            _confirmationDialer = confirmationDialer;
        }

        public event EventHandler<HelpPolicyEventArgs> UserEvent;

        public async Task SetUp(string policyNumber, string securePolicyNumber, IHelpPolicyDetailsProvider detailsProvider)
        {
            // With no policy number nothing is fetched, and every value below falls back to the
            // provider.
            var support = string.IsNullOrEmpty(policyNumber)
                ? null
                : (await _policySupportBehavior.GetPolicySupportDetails(policyNumber, CancellationToken.None).ConfigureAwait(false)).ResultData;
            // A blank or whitespace-only support number counts as missing, so " " uses the default
            // number.
            var number = string.IsNullOrWhiteSpace(support?.PhoneNumber) ? detailsProvider.DefaultNumber : support.PhoneNumber;
            // An empty hours list from support counts as missing too; a null default gives no
            // hours lines at all.
            var hours = support?.SupportTimes?.Any() == true ? support.SupportTimes : detailsProvider.DefaultOpenHours ?? new List<BusinessHours>();

            var contact = new List<ElementViewModel>
            {
                new ElementTextViewModel(detailsProvider.Title, ElementTextStyle.Title),
                new ElementTextViewModel(detailsProvider.SubTitle, ElementTextStyle.Bold),
                CreateAction(string.Format(HelpPolicyStrings.CallFormat, number), () => Call(number), "Call"),
                new ElementTextViewModel(HelpPolicyStrings.LinesOpen, ElementTextStyle.Bold)
            };
            // One line per hours entry, made of Day, a colon and a space, then Time.
            contact.AddRange(hours.Select(h => new ElementTextViewModel(h.Day + ": " + h.Time, ElementTextStyle.Default)));

            // Contact drops text elements whose text is null or empty, such as a missing SubTitle,
            // while non-text elements always pass; Description instead receives null in place of a
            // missing description or link.
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Contact", contact.Where(e => !(e is ElementTextViewModel text) || !string.IsNullOrEmpty(text.Text)).ToArray()),
                CreateSection("Description",
                    string.IsNullOrEmpty(detailsProvider.Description) ? null : new ElementTextViewModel(detailsProvider.Description, ElementTextStyle.Default),
                    detailsProvider.DescriptionCommand == null ? null : CreateAction(detailsProvider.DescriptionCommandText, OpenDescriptionLink, "Website", CallToActionStyleType.Link))
            };

            // A local function, so the link uses this call's detailsProvider; it reports Website
            // before awaiting the provider's command.
            async Task OpenDescriptionLink()
            {
                UserEvent?.Invoke(this, new HelpPolicyEventArgs(HelpPolicyEventType.Website));
                await detailsProvider.DescriptionCommand();
            }
        }

        /// <summary>
        /// Reports CallAction first, then hands the number to the dialer, and returns an already
        /// completed task.
        /// </summary>
        private Task Call(string number)
        {
            UserEvent?.Invoke(this, new HelpPolicyEventArgs(HelpPolicyEventType.CallAction));
            _confirmationDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = number });
            return Task.CompletedTask;
        }
    }
}
