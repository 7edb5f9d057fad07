using System.Collections.Generic;
using Bellalin.Mobile.Repositories.Models;

namespace Bellalin.Mobile.Behaviors.MyDrive.Journeys
{
    /// <summary>
    /// Sample journeys for the journeys tab while no journey data comes from the server.
    /// </summary>
    public interface IJourneyTestDataProvider
    {
        IList<Journey> GetTestData();
    }
}
