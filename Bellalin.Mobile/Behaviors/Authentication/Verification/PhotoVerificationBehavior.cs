using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.Verification;

namespace Bellalin.Mobile.Behaviors.Authentication.Verification
{
    /// <summary>
    /// Remembers for the session whether the customer's identity photo was uploaded, which unlocks
    /// products above the customer's data-protection level once checked. A change is published as
    /// PhotoVerificationStatusChangedEvent so the dashboard rebuilds its locked cards.
    /// </summary>
    public class PhotoVerificationBehavior : IPhotoVerificationBehavior
    {
        private readonly IEventBusPublisher _eventBusPublisher;
        private PhotoVerificationStatus _status = PhotoVerificationStatus.NotVerified;

        public PhotoVerificationBehavior(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public PhotoVerificationStatus GetPhotoVerificationStatus() => _status;

        public void SetPhotoVerificationStatus(PhotoVerificationStatus status)
        {
            if (_status == status)
            {
                return;
            }

            _status = status;
            _eventBusPublisher.PublishEvent(new PhotoVerificationStatusChangedEvent());
        }

        public void ClearPhotoVerificationStatus()
        {
            _status = PhotoVerificationStatus.NotVerified;
        }
    }
}
