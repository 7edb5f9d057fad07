/*
 * Decides whether a product passes the DPA check. It reads the stored customer, and consults the
 * photo verification status only when the photo-unlock feature toggle is on and the product is
 * locked at that customer's DPA level. In every other case the check counts as passed.
 */
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Enums.Authentication;
using Bellalin.Mobile.Models.Enums.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Verification;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Support.Products;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.Mappers
{
    public class DpaStatusChecker : IDpaStatusChecker
    {
        public DpaStatusChecker(IPhotoVerificationBehavior photoVerificationBehavior,
            IBasicRepository<Customer> customerRepository,
            AppConfiguration appConfig)
        {
            _photoVerificationBehavior = photoVerificationBehavior;
            _customerRepository = customerRepository;
            _appConfig = appConfig;
        }

        public bool HasCompletedDpaCheck(Product product)
        {
            // Defaults to passed, so a disabled toggle or an unlocked product returns true without
            // asking photo verification.
            var hasCompletedDpaCheck = true;

            var customer = _customerRepository.Get<Customer>().Result;
           
            if (_appConfig.FeatureToggles.DpaPhotoUnlockEnabled && product.IsDpaLocked(customer.CustomerDpaLevel))
            {
                // Any status other than NotVerified counts as completed.
                hasCompletedDpaCheck = _photoVerificationBehavior.GetPhotoVerificationStatus() != PhotoVerificationStatus.NotVerified;
            }

            return hasCompletedDpaCheck;
        }

        #region Fields

        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IPhotoVerificationBehavior _photoVerificationBehavior;
        private readonly AppConfiguration _appConfig;
        #endregion
    }
}
