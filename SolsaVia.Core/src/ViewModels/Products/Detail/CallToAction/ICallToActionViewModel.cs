/*
 * Exposes read-only commands for viewing details, viewing documents and making a claim, plus phone
 * number data.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using SolsaVia.Core.Models.DisplayData.ProductDetail;

namespace SolsaVia.Core.ViewModels.Products.Detail.CallToAction
{
    public interface ICallToActionViewModel
    {
        IAsyncCommand ViewDetailsClickedCommand { get; }

        IAsyncCommand ViewDocumentsClickedCommand { get; }

        IAsyncCommand MakeAClaimClickedCommand { get; }

        PhoneNumberData PhoneNumberData { get; }
    }
}
