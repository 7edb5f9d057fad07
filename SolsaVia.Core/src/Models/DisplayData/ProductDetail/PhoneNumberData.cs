/*
 * Pairs a phone number string with the async command to run when it is clicked.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace SolsaVia.Core.Models.DisplayData.ProductDetail
{
    public class PhoneNumberData
    {
        public IAsyncCommand PhoneNumberClickedCommand { get; set; }

        public string PhoneNumber { get; set; }
    }
}
