/*
 * Runs once at app start to fetch an A/B testing group for each supported group type and keep the
 * stored configuration in step with the results. AttachToBus subscribes to the app-started event.
 * The handler loads the saved configuration and asks the service for each request built from the
 * device's platform. It then saves a successful group or removes a stale one. After all requests
 * finish, it disposes the subscription and calls the detach callback, so later app-started events
 * are not handled by this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.AbTesting;
using Bellalin.Mobile.Services.AbTesting.Models;
using SolsaVia.Core.Enumerations;
using SolsaVia.Core.Models.AbTesting;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.Behaviors.AbTesting
{
    public class AbTestingBackgroundBehavior : IBackgroundBehavior
    {
        /// <summary>
        /// Held so the handler can unsubscribe itself after its single run. It is set in
        /// AttachToBus, which must be called before the event fires.
        /// </summary>
        private IDisposable _eventSubscription;
        private Action<IBackgroundBehavior> _detachAction;
        private readonly IAbTestingService _abTestingService;
        private readonly IBasicRepository<AbTestingConfig> _abTestingRepository;
        private readonly IDeviceInfo _deviceInfo;

        /// <summary>
        /// Tags use '|' between segments while A/B locations use '.', so the tag's separators are
        /// rewritten when a location is built.
        /// </summary>
        private const char CharSiteCatTagSeparator = '|';
        private const char CharAbLocationSeparator = '.';

        /// <summary>
        /// Platforms missing here are unsupported and produce no requests.
        /// </summary>
        private readonly IDictionary<Platform, string> _platformPrefixes =
            new Dictionary<Platform, string>
            {
                { Platform.Android, $"and{CharAbLocationSeparator}" },
                { Platform.iOS, $"ios{CharAbLocationSeparator}" }
            };

        public AbTestingBackgroundBehavior(IAbTestingService abTestingService,
                                           IBasicRepository<AbTestingConfig> abTestingRepository,
                                           IDeviceInfo deviceInfo)
        {
            _abTestingService = abTestingService;
            _abTestingRepository = abTestingRepository;
            _deviceInfo = deviceInfo;
        }

        public void AttachToBus(IEventBus eventBus,
                                Action<IBackgroundBehavior> onDetach)
        {
            _eventSubscription = eventBus.ConnectAsyncSequence<AppStartedEvent>(OnAppStartEvent);
            _detachAction = onDetach;
        }

        private async Task OnAppStartEvent(AppStartedEvent appStartedEvent)
        {
            // A missing stored configuration starts from an empty group map; it is written to the
            // repository only once a request changes it.
            var config = await _abTestingRepository.Get<AbTestingConfig>() ?? new AbTestingConfig
            {
                AbTestingGroups = new Dictionary<AbTestingGroupType, string>()
            };

            foreach (var requestData in GetRequestData())
            {
                var result = await _abTestingService.GetAbTestingData(requestData.Location, requestData.AdditionalData);

                var resultData = result.ResultData;
                if (resultData != null && resultData.Group.IsNotNullOrEmpty())
                {
                    // A stored configuration may carry a null map. In that case the new group is
                    // not kept, but the repository update still runs.
                    if (config.AbTestingGroups != null)
                    {
                        config.AbTestingGroups[requestData.GroupType] = resultData.Group;
                    }

                    await _abTestingRepository.Update(config);
                }
                else
                {
                    Logger.Log("Failed to get A/B testing group.");

                    // A failed lookup drops any previously saved group for that type, so stale
                    // groups are not reused. Nothing is written when no group was saved.
                    if (config.AbTestingGroups != null && config.AbTestingGroups.ContainsKey(requestData.GroupType))
                    {
                        config.AbTestingGroups.Remove(requestData.GroupType);
                        await _abTestingRepository.Update(config);
                    }
                }
            }

            // Disposing before detaching stops any further app-started events from reaching this
            // handler.
            _eventSubscription.Dispose();
            _detachAction(this);
        }

        private IList<AbTestingRequestData> GetRequestData()
        {
            IList<AbTestingRequestData> result = null;
            if (_platformPrefixes.TryGetValue(_deviceInfo.Platform, out var prefix))
            {
                // Builds one request per enum value and drops the nulls returned for group types
                // without a case below.
                result = Enum.GetValues(typeof(AbTestingGroupType))
                    .Cast<AbTestingGroupType>()
                    .Select(c => GetRequestData(c, prefix))
                    .Where(d => d != null)
                    .ToList();
            }
            else
            {
                Logger.Log("Platform not supported.");
            }

            // An unsupported platform yields an empty list, so the loop does nothing and the
            // behaviour still detaches.
            return result ?? new List<AbTestingRequestData>();
        }

        /// <summary>
        /// Only DashboardFullStop is handled; every other group type is logged and returns null.
        /// </summary>
        private AbTestingRequestData GetRequestData(AbTestingGroupType testingGroup,
                                                    string platformPrefix)
        {
            AbTestingRequestData requestData = null;
            switch (testingGroup)
            {
                case AbTestingGroupType.DashboardFullStop:
                    requestData = new AbTestingRequestData(AbTestingGroupType.DashboardFullStop,
                        GetAbLocation(platformPrefix, DashboardTags.DashboardPageTag),
                        new Dictionary<string, object> {{AbTestingStrings.KeyDashboard, AbTestingStrings.ValueGreetingFullStop}});
                    break;

                default:
                    Logger.Log("Testing group not supported.");
                    break;
            }

            return requestData;
        }

        private string GetAbLocation(string platformPrefix,
                                     string location)
        {
            // Example: prefix "and." with tag "dashboard|home" gives "and.dashboard.home".
            return $"{platformPrefix}{location}".Replace(CharSiteCatTagSeparator, CharAbLocationSeparator);
        }
    }
}
