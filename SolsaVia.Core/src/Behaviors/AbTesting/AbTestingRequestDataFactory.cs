/*
 * Builds the A/B testing request for a group type on the current device. The platform prefix is
 * joined to a location taken from the injected configuration, and tag separators are turned into
 * dots. A fixed key-value pair is attached as extra data.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Models;
using SolsaVia.Core.Enumerations;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Behaviors.AbTesting
{
    public class AbTestingRequestDataFactory : IAbTestingRequestDataFactory
    {
        /// <summary>
        /// Configured locations use '|' between segments, while requests need '.'.
        /// </summary>
        private const char CharSiteCatTagSeparator = '|';
        private const char CharAbLocationSeparator = '.';

        private readonly IDeviceInfo _deviceInfo;
        private readonly AbTestingConfiguration _abTestingConfiguration;

        /// <summary>
        /// The prefix marks the platform as supported and is prepended to the configured
        /// location.
        /// </summary>
        private readonly IDictionary<Platform, string> _platformPrefixes =
            new Dictionary<Platform, string>
            {
                { Platform.Android, $"and{CharAbLocationSeparator}" },
                { Platform.iOS, $"ios{CharAbLocationSeparator}" }
            };

        public AbTestingRequestDataFactory(IDeviceInfo deviceInfo, AbTestingConfiguration abTestingConfiguration)
        {
            _deviceInfo = deviceInfo;
            _abTestingConfiguration = abTestingConfiguration;
        }

        public AbTestingRequestData GetRequestData(AbTestingGroupType groupType)
        {
            AbTestingRequestData requestData = null;
            // The platform check runs first. On an unsupported platform the result is null
            // whatever the group type, and no exception is raised.
            if (_platformPrefixes.TryGetValue(_deviceInfo.Platform, out var prefix))
            {
                switch (groupType)
                {
                    case AbTestingGroupType.Login2SvActivation:
                        requestData = GetLogin2SvActivationRequestData();
                        break;

                    default:
                        // Group types without a case here throw rather than returning null.
                        throw new ArgumentException("Unrecognized group type", nameof(groupType));
                }
            }

            return requestData;
        }

        /// <summary>
        /// Reads the prefix by indexer, so it must only be called after GetRequestData has
        /// confirmed the platform is present.
        /// </summary>
        private AbTestingRequestData GetLogin2SvActivationRequestData()
        {
            return new AbTestingRequestData(AbTestingGroupType.Login2SvActivation,
                GetAbLocation(_platformPrefixes[_deviceInfo.Platform], _abTestingConfiguration.Login2SVActivation),
                new Dictionary<string, object> { { AbTestingStrings.KeyLogin2SvActivation, AbTestingStrings.ValueLogin2SvActivation } });
        }

        /// <summary>
        /// Example: prefix "ios." with location "a|b" gives "ios.a.b".
        /// </summary>
        private string GetAbLocation(string platformPrefix,
            string location)
        {
            return $"{platformPrefix}{location}".Replace(CharSiteCatTagSeparator, CharAbLocationSeparator);
        }
    }
}
