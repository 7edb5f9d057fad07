/*
 * Returns the A/B testing group for a group type. It reads the stored configuration first and
 * calls the service only when no group is saved. A fetched group is written back to the repository
 * before being returned, so later calls for that type are answered from storage. Failures are
 * logged and yield null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.AbTesting;
using SolsaVia.Core.Enumerations;
using SolsaVia.Core.Models.AbTesting;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.Behaviors.AbTesting
{
    public class AbTestingBehavior : IAbTestingBehavior
    {
        private readonly IBasicRepository<AbTestingConfig> _abTestingRepository;
        private readonly IAbTestingService _abTestingService;
        private readonly IAbTestingRequestDataFactory _abTestingRequestDataFactory;

        public AbTestingBehavior(IBasicRepository<AbTestingConfig> abTestingRepository,
            IAbTestingService abTestingService,
            IAbTestingRequestDataFactory abTestingRequestDataFactory)
        {
            _abTestingRepository = abTestingRepository;
            _abTestingService = abTestingService;
            _abTestingRequestDataFactory = abTestingRequestDataFactory;
        }

        public async Task<string> GetTestingGroup(AbTestingGroupType groupType)
        {
            string testingGroup = null;
            // With no stored configuration an empty map is used, so the lookup below misses and a
            // fetch follows.
            var config = await _abTestingRepository.Get<AbTestingConfig>() ?? new AbTestingConfig
            {
                AbTestingGroups = new Dictionary<AbTestingGroupType, string>()
            };

            if (config.AbTestingGroups.TryGetValue(groupType, out var group))
            {
                testingGroup = group;
            }
            else
            {
                // The factory returns null on an unsupported platform and throws ArgumentException
                // for group types it does not handle.
                var requestData = _abTestingRequestDataFactory.GetRequestData(groupType);
                if (requestData != null)
                {
                    var result = await _abTestingService.GetAbTestingData(requestData.Location, requestData.AdditionalData);
                    // A null result, null data or empty group all count as failure: nothing is
                    // saved and null is returned.
                    if (result?.ResultData != null && result.ResultData.Group.IsNotNullOrEmpty())
                    {
                        // Saved under the request's group type, which the factory sets to the
                        // requested type.
                        config.AbTestingGroups[requestData.GroupType] = result.ResultData.Group;
                        await _abTestingRepository.Update(config);

                        testingGroup = result.ResultData.Group;
                    }
                    else
                    {
                        Logger.Log("Failed to get A/B testing group.");
                    }
                }
                else
                {
                    Logger.Log("Failed to get request data for group.");
                }
            }

            return testingGroup;
        }
    }
}
