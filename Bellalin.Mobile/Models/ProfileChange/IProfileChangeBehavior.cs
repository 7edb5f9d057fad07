using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Results;

namespace Bellalin.Mobile.Models.ProfileChange
{
    public interface IProfileChangeBehavior
    {
        /// <summary>
        /// Asks the insurer where the customer may change their address (in the app or on the web).
        /// </summary>
        Task<Channel> GetAddressChangeChannelAsync(CancellationToken cancellationToken);

        /// <summary>
        /// The addresses known at a postcode (an empty list when none is known).
        /// </summary>
        Task<Result<IList<Address>>> FindAddressesAsync(string postcode, CancellationToken cancellationToken);

        /// <summary>
        /// Makes newAddress the customer's address, on the server and in the stored customer.
        /// </summary>
        Task<Result> UpdateAddressAsync(Address newAddress, CancellationToken cancellationToken);
    }
}
