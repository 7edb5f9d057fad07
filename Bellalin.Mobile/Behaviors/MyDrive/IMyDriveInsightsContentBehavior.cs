using System.Threading.Tasks;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Models.Results;

namespace Bellalin.Mobile.Behaviors.MyDrive
{
    public interface IMyDriveInsightsContentBehavior
    {
        /// <summary>
        /// The driving tips content (one insight per score type).
        /// </summary>
        Task<Result<DrivingInsights>> GetInsights();
    }
}
