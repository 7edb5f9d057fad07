using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Services.Offers;

namespace Bellalin.Mobile.Behaviors.NewBusiness
{
    /// <summary>
    /// Retrieves the new-business offer content (product catalogue) shown on the Explore tab.
    /// </summary>
    public class NewBusinessOffersContentBackgroundBehavior : TriggeredBackgroundBehavior
    {
        private readonly IOffersService _offersService;

        public NewBusinessOffersContentBackgroundBehavior(IOffersService offersService)
        {
            _offersService = offersService;
        }

        protected override async Task Sync()
        {
            var answer = await _offersService.GetNewBusinessOffers();
            if (answer.Error != null || answer.ResultData == null)
            {
                Logger.Log("New-business offers not retrieved: " + answer.Error, nameof(NewBusinessOffersContentBackgroundBehavior));
                return;
            }

            // There is no INewBusinessOffersBehavior implementation to keep them in yet (requested);
            // the Explore tab cannot be built without one either.
            Logger.Log("Retrieved " + answer.ResultData.Count + " new-business offers.", nameof(NewBusinessOffersContentBackgroundBehavior));
        }
    }
}
