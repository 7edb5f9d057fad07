/*
 * Builds the postcode step of an address change as one element section and runs its lookup. SetUp
 * must run before any action fires, because it stores the two callbacks and creates the postcode
 * input that the lookup reads. A find tap raises UserEvent, clears the old error and checks the
 * text. It then asks IProfileChangeBehavior for addresses at the trimmed postcode, and either
 * writes an error under the field or passes control to one of the callbacks. The link action calls
 * the can't-find callback directly.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.ProfileChange;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Services.Http;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Resources.Profile;

namespace Bellalin.Mobile.ViewModels.Profile
{
    /// <summary>
    /// The postcode search of the change address screen. An empty or malformed postcode, or a
    /// failed lookup, is told under the field; the addresses found are handed on, and a postcode
    /// with none leads to the can't-find-address help, as does its link.
    /// </summary>
    public class ChangeAddressChildViewModel : ElementSectionsChildViewModel, IChangeAddressChildViewModel
    {
        /// <summary>
        /// Compared with IApiError.Code to tell a rejected postcode apart from any other failed
        /// lookup.
        /// </summary>
        private const string InvalidPostcodeCode = "InvalidPostcode";

        private readonly IProfileChangeBehavior _profileChangeBehavior;
        /// <summary>
        /// Both callbacks are set by SetUp and may be null, so each call goes through ?.Invoke.
        /// </summary>
        private Action<IList<Address>> _onAddressesRetrieved;
        private Action _onCantFindAddress;
        /// <summary>
        /// SetUp creates a new input on every call, so a repeated SetUp drops the typed text and
        /// any error.
        /// </summary>
        private ElementTextInputViewModel _postcode;

        public ChangeAddressChildViewModel(IProfileChangeBehavior profileChangeBehavior)
        {
            _profileChangeBehavior = profileChangeBehavior;
        }

        public event EventHandler<ChangeAddressUserEventType> UserEvent;

        public void SetUp(Action<IList<Address>> onAddressesRetrieved, Action onCantFindAddress)
        {
            _onAddressesRetrieved = onAddressesRetrieved;
            _onCantFindAddress = onCantFindAddress;
            _postcode = new ElementTextInputViewModel(ChangeAddressStrings.Postcode) { DataContext = "Postcode" };

            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Postcode",
                    new ElementTextViewModel(ChangeAddressStrings.EnterNewPostcode, ElementTextStyle.Default),
                    _postcode,
                    CreateAction(ChangeAddressStrings.FindAddress, FindAddress, "FindAddress"),
                    CreateAction(CantFindAddressStrings.CantFindYourAddress, CantFindAddress, "CantFindAddress", CallToActionStyleType.Link))
            };
        }

        private async Task FindAddress()
        {
            // Raised before validation, so it fires on every tap, including one that ends in the
            // required-postcode error.
            UserEvent?.Invoke(this, ChangeAddressUserEventType.FindAddress);
            // Cleared first so that a lookup ending in a callback doesn't leave an old message
            // under the field.
            _postcode.ErrorText = null;
            // Whitespace counts as empty: "   " shows the required message without calling the
            // service.
            if (string.IsNullOrWhiteSpace(_postcode.Text))
            {
                _postcode.ErrorText = ChangeAddressStrings.PostcodeRequired;
                return;
            }

            // Trimmed, so " AB1 2CD " is sent as "AB1 2CD". With CancellationToken.None, this
            // lookup can't be cancelled from here.
            var result = await _profileChangeBehavior.FindAddressesAsync(_postcode.Text.Trim(), CancellationToken.None);
            if (result.Error != null)
            {
                // Only an IApiError whose code is InvalidPostcode gives the invalid-postcode text.
                // Any other error, including one that isn't an IApiError, gives the lookup-failed
                // text.
                _postcode.ErrorText = (result.Error as IApiError)?.Code == InvalidPostcodeCode
                    ? ChangeAddressStrings.InvalidPostcode
                    : ChangeAddressStrings.LookupFailed;
            }
            else if (result.ResultData.Count == 0)
            {
                // An empty result is not an error: it leads to the same can't-find path as the
                // link.
                _onCantFindAddress?.Invoke();
            }
            else
            {
                _onAddressesRetrieved?.Invoke(result.ResultData);
            }
        }

        /// <summary>
        /// Wraps the callback in a completed Task so that the link fits the Task-returning action
        /// that CreateAction takes.
        /// </summary>
        private Task CantFindAddress()
        {
            _onCantFindAddress?.Invoke();
            return Task.CompletedTask;
        }
    }
}
