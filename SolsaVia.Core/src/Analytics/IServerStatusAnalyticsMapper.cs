/*
 * Declares the contract that turns a login failure and a journey identifier into analytics
 * key-value data.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Login;

namespace SolsaVia.Core.Analytics
{
    public interface IServerStatusAnalyticsMapper
    {
        IDictionary<string, object> GetLoginAnalyticsData(LoginProcessError error,
                                                          string journeyIdentifier);
    }
}
