/*
 * Asks the user in an alert to confirm a phone call and, on Call, opens a tel: URI through the URI
 * component. The alert message shows the number as given, only trimmed, while the URI uses a
 * dialable form with every other character removed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Components.UriInvocation;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;

namespace Bellalin.Mobile.ViewModels.Support.ConfirmationDialer
{
    /// <summary>
    /// Shows "Call 0345 ...?" with Call and Cancel; Call hands a tel: address (digits and a leading
    /// + only) to the device.
    /// </summary>
    public class ConfirmationDialer : IConfirmationDialer
    {
        private readonly ISimplePopupPresenter _popupPresenter;
        private readonly IUriComponent _uriComponent;

        public ConfirmationDialer(ISimplePopupPresenter popupPresenter, IUriComponent uriComponent)
        {
            _popupPresenter = popupPresenter ?? throw new ArgumentNullException(nameof(popupPresenter));
            _uriComponent = uriComponent ?? throw new ArgumentNullException(nameof(uriComponent));
        }

        public void Dial(ConfirmationDialerCallModel callModel)
        {
            // A null model, or a number that is empty or only whitespace, throws before any alert
            // is shown.
            if (callModel == null || string.IsNullOrWhiteSpace(callModel.PhoneNumber))
            {
                throw new ArgumentException("A phone number is needed", nameof(callModel));
            }

            var telUri = new Uri("tel:" + DialableNumber(callModel.PhoneNumber));

            _popupPresenter.ShowAlert(new AlertViewModel
            {
                Title = ConfirmationDialerStrings.Title,
                Message = string.Format(ConfirmationDialerStrings.MessageFormat, callModel.PhoneNumber.Trim()),
                PositiveAction = new Tuple<string, IAsyncCommand>(ConfirmationDialerStrings.Call, new NonMvvmCrossAsyncCommand(() =>
                {
                    // Only Call opens the URI; Cancel carries no command.
                    _uriComponent.InvokeUriExternally(telUri);
                    return Task.CompletedTask;
                })),
                NegativeAction = new Tuple<string, IAsyncCommand>(ConfirmationDialerStrings.Cancel, null)
            });
        }

        /// <summary>
        /// Example: " +1 (2)34-56 " trims to "+1 (2)34-56", keeps the digits 123456 and, because it
        /// starts with +, becomes "+123456". Without a leading plus only the digits remain, and a
        /// number with no digits gives an empty string.
        /// </summary>
        private static string DialableNumber(string phoneNumber)
        {
            var trimmed = phoneNumber.Trim();
            var digits = new string(trimmed.Where(char.IsDigit).ToArray());

            return trimmed.StartsWith("+", StringComparison.Ordinal) ? "+" + digits : digits;
        }
    }
}
