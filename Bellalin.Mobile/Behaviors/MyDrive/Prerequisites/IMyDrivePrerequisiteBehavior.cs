using System.Threading.Tasks;
using Bellalin.Mobile.Models.MyDrive;

namespace Bellalin.Mobile.Behaviors.MyDrive.Prerequisites
{
    public interface IMyDrivePrerequisiteBehavior
    {
        /// <summary>
        /// The most important prerequisite still missing, or MyDrivePrerequisite.None.
        /// </summary>
        Task<MyDrivePrerequisite> GetHighestPriorityPrerequisite();

        /// <summary>
        /// The next missing prerequisite after the given one, or MyDrivePrerequisite.None.
        /// </summary>
        Task<MyDrivePrerequisite> GetNextPrerequisite(MyDrivePrerequisite currentPrerequisite);

        /// <summary>
        /// Asks the user for the prerequisite; the listener hears whether it was granted.
        /// </summary>
        void RequestPrerequisite(MyDrivePrerequisite prerequisite, IMyDrivePrerequisiteResultListener listener);
    }
}
