/*
 * Holds a photo upload status and a product type string, to be passed on to a result page.
 */
using Bellalin.Mobile.Services.Authentication.Verification.Models;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    public class PhotoVerificationResultNavigationData
    {
        public PhotoUploadStatus Status { get; set; }

        public string ProductType { get; set; }
    }
}
