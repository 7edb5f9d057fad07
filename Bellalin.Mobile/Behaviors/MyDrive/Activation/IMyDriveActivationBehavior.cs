using System.Threading.Tasks;
using Bellalin.Mobile.Models.Results;

namespace Bellalin.Mobile.Behaviors.MyDrive.Activation
{
    public interface IMyDriveActivationBehavior
    {
        Task<bool> IsActivated();

        /// <summary>
        /// Registers the device with the telematics provider; a null Error means success.
        /// </summary>
        Task<Result> Activate();

        /// <summary>
        /// Switches MyDrive off for the user; true when the server confirmed it.
        /// </summary>
        Task<bool> Deactivate();
    }
}
