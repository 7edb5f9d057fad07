/*
 * Builds the bereavement page as three element sections when SetUp is called, and sends each tap
 * on a phone number or the guidance link to a handler that captured its number or URL at set-up.
 * Each handler raises OnUserEvent before handing off to the dialer or the web navigator, and both
 * return a completed Task because the work they start is not awaited here. ElementSections stays
 * unset until SetUp runs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;

namespace Bellalin.Mobile.ViewModels.Support
{
    /// <summary>
    /// The bereavement page: what to do when a customer has died, a number for each of the two
    /// reasons to call (dialled after the user confirms) and the guidance page on the insurer's
    /// website (under the app's Bellalin base address), opened in the app's web view. Each tap is
    /// reported through OnUserEvent.
    /// </summary>
    public class DeceasedCustomerChildViewModel : ElementSectionsChildViewModel, IDeceasedCustomerChildViewModel
    {
        /// <summary>
        /// Receives every number tapped on this page, wrapped in a ConfirmationDialerCallModel.
        /// </summary>
        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IWebNavigator _webNavigator;

        public DeceasedCustomerChildViewModel(IConfirmationDialer confirmationDialer, IWebNavigator webNavigator)
        {
            _confirmationDialer = confirmationDialer;
            _webNavigator = webNavigator;
        }

        /// <summary>
        /// Carries which of the three actions was tapped; it is null when nothing subscribes, hence
        /// the ?. calls.
        /// </summary>
        public event EventHandler<DeceasedCustomerEventType> OnUserEvent;

        public void SetUp(string bellalinBaseUrl, string contentBaseUrl)
        {
            // The URL is worked out once here and captured by the Guidance action, so a new base
            // address needs another SetUp call.
            var guidanceUrl = UriConcatenator.CreateUri(bellalinBaseUrl, DeceasedCustomerStrings.GuidancePath).AbsoluteUri;
            // Assigning a new list rebuilds the whole page on each SetUp call. The literal strings
            // given to CreateSection and CreateAction are fixed identifiers, while the text the
            // user reads comes from DeceasedCustomerStrings.
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Introduction",
                    new ElementTextViewModel(DeceasedCustomerStrings.Title, ElementTextStyle.Title),
                    new ElementTextViewModel(DeceasedCustomerStrings.Introduction, ElementTextStyle.Default)),
                CreateSection("CallUs",
                    new ElementTextViewModel(DeceasedCustomerStrings.CallUsReason0, ElementTextStyle.Bold),
                    CreateAction(DeceasedCustomerStrings.CallUsReason0Number,
                        () => Call(DeceasedCustomerStrings.CallUsReason0Number, DeceasedCustomerEventType.CallUsReason0Selected), "CallUsReason0"),
                    new ElementTextViewModel(DeceasedCustomerStrings.CallUsReason1, ElementTextStyle.Bold),
                    CreateAction(DeceasedCustomerStrings.CallUsReason1Number,
                        () => Call(DeceasedCustomerStrings.CallUsReason1Number, DeceasedCustomerEventType.CallUsReason1Selected), "CallUsReason1"),
                    new ElementTextViewModel(DeceasedCustomerStrings.LinesOpen, ElementTextStyle.Default)),
                CreateSection("Guidance",
                    CreateAction(DeceasedCustomerStrings.GuidanceLink, () => OpenGuidance(guidanceUrl), "Guidance", CallToActionStyleType.Link))
            };
        }

        /// <summary>
        /// The event is raised before the dialer is called, so listeners see the tap whatever the
        /// user then decides at the confirmation.
        /// </summary>
        private Task Call(string number, DeceasedCustomerEventType reason)
        {
            OnUserEvent?.Invoke(this, reason);
            _confirmationDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = number });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Same order as Call: the tap is reported first, then the page opens in the app's own web
        /// view.
        /// </summary>
        private Task OpenGuidance(string url)
        {
            OnUserEvent?.Invoke(this, DeceasedCustomerEventType.LinkSelected);
            _webNavigator.OpenUrlInternally(url);
            return Task.CompletedTask;
        }
    }
}
