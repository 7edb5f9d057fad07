using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Services.AbTesting.Models;

namespace Bellalin.Mobile.Services.AbTesting
{
    public interface IAbTestingService
    {
        /// <summary>
        /// Fetches the A/B testing data for one location, with additionalData passed alongside.
        /// </summary>
        Task<ServiceResult<AbTestingData>> GetAbTestingData(string location, IDictionary<string, object> additionalData);
    }
}
