/*
 * Converts a login failure into an analytics payload holding one "error" entry. Its value joins
 * the journey identifier with a fixed failure suffix. Untracked failures produce no entry, and an
 * empty payload is returned as null, so callers must handle a null dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Models.Login;

namespace SolsaVia.Core.Analytics
{
    public class ServerStatusAnalyticsMapper : IServerStatusAnalyticsMapper
    {
        /// <summary>
        /// The only key ever written to the returned dictionary.
        /// </summary>
        private const string AdditionalDataKeyError = "error";

        /// <summary>
        /// Suffixes are appended directly to the journey identifier with no separator.
        /// </summary>
        private const string AdditionalDataErrorTimeout = "Timeout";
        private const string AdditionalDataErrorAccountLocked = "AccountLocked";
        private const string AdditionalDataErrorConnection = "ConnectionError";
        private const string AdditionalDataErrorInvalidCredentials = "InvalidCredentials";
        private const string AdditionalDataErrorInvalidCredentialsBiometrics = "InvalidCredentialsBiometrics";
        private const string AdditionalDataErrorBiometricsLockedOut = "BiometricsLockedOut";

        public IDictionary<string, object> GetLoginAnalyticsData(LoginProcessError error,
                                                                 string journeyIdentifier)
        {
            // Checked before the switch, so an empty identifier throws even for errors that would
            // not be tracked.
            Throw.IfNullOrEmpty(journeyIdentifier, nameof(journeyIdentifier));

            var analyticsData = new Dictionary<string, object>();

            // Each tracked case adds exactly one entry; for example, journey "Login" with
            // ResponseTimedOut gives error = "LoginTimeout". Any value not listed falls through
            // without adding anything.
            switch (error)
            {
                // These two values add nothing and end in a null result.
                case LoginProcessError.None:
                case LoginProcessError.SessionTokenIdMaxLengthExceeded:
                    // Do not track
                    break;
                case LoginProcessError.AccountLocked:
                    analyticsData.Add(AdditionalDataKeyError, journeyIdentifier + AdditionalDataErrorAccountLocked);
                    break;
                case LoginProcessError.ConnectionError:
                    analyticsData.Add(AdditionalDataKeyError, journeyIdentifier + AdditionalDataErrorConnection);
                    break;
                case LoginProcessError.InvalidCredentials:
                    analyticsData.Add(AdditionalDataKeyError, journeyIdentifier + AdditionalDataErrorInvalidCredentials);
                    break;
                case LoginProcessError.InvalidCredentialsForBiometrics:
                    analyticsData.Add(AdditionalDataKeyError, journeyIdentifier + AdditionalDataErrorInvalidCredentialsBiometrics);
                    break;
                case LoginProcessError.ResponseTimedOut:
                    analyticsData.Add(AdditionalDataKeyError, journeyIdentifier + AdditionalDataErrorTimeout);
                    break;
                case LoginProcessError.BiometricsLockedOut:
                    analyticsData.Add(AdditionalDataKeyError, journeyIdentifier + AdditionalDataErrorBiometricsLockedOut);
                    break;
            }

            // Returning null instead of an empty dictionary signals that there is nothing to
            // report.
            return analyticsData.Any() ? analyticsData : null;
        }
    }
}
