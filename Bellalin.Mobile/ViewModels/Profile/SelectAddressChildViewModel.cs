/*
 * Builds the pick step of an address change as one section. It holds a bold heading with the count
 * and the postcode, one tertiary action per address, and a can't-find link last. Each address
 * action closes over its own address and passes it to onAddressSelected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Resources.Profile;

namespace Bellalin.Mobile.ViewModels.Profile
{
    /// <summary>
    /// The addresses found at a postcode, one line each: a tap picks that address; the link leads
    /// to the can't-find-address help.
    /// </summary>
    public class SelectAddressChildViewModel : ElementSectionsChildViewModel, ISelectAddressChildViewModel
    {
        public void SetUp(IList<Address> addresses, Func<Address, Task> onAddressSelected, Action onCantFindAddress)
        {
            // A null list becomes empty. The section then has a heading with count 0 and a null
            // postcode, followed only by the link.
            addresses = addresses ?? new List<Address>();
            var elements = new List<ElementViewModel>
            {
                new ElementTextViewModel(string.Format(SelectAddressStrings.AddressesFoundFormat, addresses.Count, addresses.FirstOrDefault()?.Postcode), ElementTextStyle.Bold)
            };
            // Flattens lines joined by Environment.NewLine, so "1 High St" and "Town" become "1
            // High St, Town". The index gives the ids Address0, Address1 and so on.
            elements.AddRange(addresses.Select((address, index) =>
                CreateAction(address.ValueConverter(AddressDisplayType.MultiLine).Replace(Environment.NewLine, ", "),
                    () => onAddressSelected(address), "Address" + index, CallToActionStyleType.Tertiary)));
            // onCantFindAddress is called directly, so it must be non-null.
            elements.Add(CreateAction(CantFindAddressStrings.CantFindYourAddress, () =>
            {
                onCantFindAddress();
                return Task.CompletedTask;
            }, "CantFindAddress", CallToActionStyleType.Link));

            ElementSections = new List<ElementSectionViewModel> { CreateSection("Addresses", elements.ToArray()) };
        }
    }
}
