using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.MyDrive.Data
{
    public interface IMyDriveDataBehavior
    {
        /// <summary>
        /// Fetches and stores the user's driving data; false when it could not be had.
        /// </summary>
        Task<bool> PopulateMyDriveData();
    }
}
