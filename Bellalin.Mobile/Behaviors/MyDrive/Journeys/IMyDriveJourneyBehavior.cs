/*
 * Declares one asynchronous call that returns a list of Journey records.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Repositories.Models;

namespace Bellalin.Mobile.Behaviors.MyDrive.Journeys
{
    public interface IMyDriveJourneyBehavior
    {
        Task<IList<Journey>> GetJourneys();
    }
}
