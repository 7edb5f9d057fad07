using System;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Authentication;
using Bellalin.Mobile.Models.Events.Notifications;
using Bellalin.Mobile.Services.Customer;

namespace Bellalin.Mobile.Services.Support.Push
{
    /// <summary>
    /// A tapped selfie-unlock push says that the photo check has finished: the customer is read
    /// again from the insurer's servers, and the check succeeded when the customer's data-protection
    /// level now covers every product. Null for a push of another type.
    /// </summary>
    public class DpaNotificationEventProcessor : IDpaNotificationEventProcessor
    {
        private const string SelfieUnlockEventType = "DPA2SelfieUnlock";

        private readonly ICustomerService _customerService;

        public DpaNotificationEventProcessor(ICustomerService customerService)
        {
            _customerService = customerService;
        }

        public async Task<DpaCheckResult?> ProcessPushNotificationEvent(PushNotificationClickedEvent pushNotificationClickedEvent)
        {
            if (!string.Equals(pushNotificationClickedEvent?.EventType, SelfieUnlockEventType, StringComparison.InvariantCultureIgnoreCase))
            {
                return null;
            }

            var answer = await _customerService.GetCustomer().ConfigureAwait(false);
            var customer = answer.ResultData;
            if (answer.Error != null || customer == null)
            {
                return DpaCheckResult.VerificationFailedApi;
            }

            return customer.Products.Any(p => p.IsDpaLocked(customer.CustomerDpaLevel))
                ? DpaCheckResult.VerificationFailed
                : DpaCheckResult.VerificationSucceeded;
        }
    }
}
