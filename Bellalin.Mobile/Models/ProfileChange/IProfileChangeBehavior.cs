using System.Threading;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Models.ProfileChange
{
    public interface IProfileChangeBehavior
    {
        /// <summary>
        /// Asks the insurer where the customer may change their address (in the app or on the web).
        /// </summary>
        Task<Channel> GetAddressChangeChannelAsync(CancellationToken cancellationToken);
    }
}
