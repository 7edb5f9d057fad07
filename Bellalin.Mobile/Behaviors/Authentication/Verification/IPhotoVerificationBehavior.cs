/*
 * A contract for reading, changing and resetting a PhotoVerificationStatus, without saying where
 * the status is kept.
 */
using Bellalin.Mobile.Models.Verification;

namespace Bellalin.Mobile.Behaviors.Authentication.Verification
{
    public interface IPhotoVerificationBehavior
    {
        PhotoVerificationStatus GetPhotoVerificationStatus();

        void SetPhotoVerificationStatus(PhotoVerificationStatus status);

        void ClearPhotoVerificationStatus();
    }
}
