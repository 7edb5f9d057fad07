/*
 * Declares display data for the communication centre: an asynchronous list of all items and a
 * synchronous lookup of one message by its identifier.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter;

namespace SolsaVia.Core.Behaviors.CommunicationCenter
{
    public interface ICommunicationCenterDisplayDataBehavior
    {
        Task<IList<BaseDisplayData>> GetDisplayData();

        CommunicationCenterMessageDisplayData GetDisplayData(string messageId);
    }
}
