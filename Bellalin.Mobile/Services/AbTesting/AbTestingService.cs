using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Services.AbTesting.Models;

namespace Bellalin.Mobile.Services.AbTesting
{
    public class AbTestingService : IAbTestingService
    {
        // The call to the A/B testing server belongs to the service layer (job 78).
        public Task<ServiceResult<AbTestingData>> GetAbTestingData(string location, IDictionary<string, object> additionalData)
            => throw new NotImplementedException("job 78");
    }
}
