/*
 * Builds the confirm step of an address change as two sections: the current and new addresses as
 * multi-line text, and the update and edit actions. The update action is a local function that
 * captures newAddress and the callbacks. It sends the address given to SetUp and passes the
 * behavior's Result, success or failure, unchanged to onUpdateAddress, which decides what follows.
 * The edit action is the caller's onEditAddress itself.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.ProfileChange;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Resources.Profile;

namespace Bellalin.Mobile.ViewModels.Profile
{
    /// <summary>
    /// The current and the new address; "Update address" asks the insurer to make the change and
    /// hands on its result, "Edit address" goes back to the search.
    /// </summary>
    public class ConfirmAddressChildViewModel : ElementSectionsChildViewModel, IConfirmAddressChildViewModel
    {
        private readonly IProfileChangeBehavior _profileChangeBehavior;

        public ConfirmAddressChildViewModel(IProfileChangeBehavior profileChangeBehavior)
        {
            _profileChangeBehavior = profileChangeBehavior;
        }

        /// <summary>
        /// Each call replaces the whole section list rather than adding to it.
        /// </summary>
        public void SetUp(Address oldAddress, Address newAddress, Func<Task> onEditAddress, Func<Result, Task> onUpdateAddress)
        {
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Addresses",
                    new ElementTextViewModel(ConfirmAddressStrings.CurrentAddress, ElementTextStyle.Bold),
                    new ElementTextViewModel(oldAddress.ValueConverter(AddressDisplayType.MultiLine), ElementTextStyle.Default),
                    new ElementTextViewModel(ConfirmAddressStrings.NewAddress, ElementTextStyle.Bold),
                    new ElementTextViewModel(newAddress.ValueConverter(AddressDisplayType.MultiLine), ElementTextStyle.Default)),
                CreateSection("Actions",
                    CreateAction(ConfirmAddressStrings.UpdateAddress, UpdateAddress, "UpdateAddress"),
                    CreateAction(ConfirmAddressStrings.EditAddress, onEditAddress, "EditAddress", CallToActionStyleType.Link))
            };

            // Closes over this call's newAddress and onUpdateAddress, so a later SetUp doesn't
            // change what an earlier action sends.
            async Task UpdateAddress()
            {
                var result = await _profileChangeBehavior.UpdateAddressAsync(newAddress, CancellationToken.None);
                // Runs only after the update request has finished. No cancellation token is passed
                // to the request.
                await onUpdateAddress(result);
            }
        }
    }
}
