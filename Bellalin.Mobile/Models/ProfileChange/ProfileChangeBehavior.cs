/*
 * Reads, looks up and changes the customer's address through the HTTP client, whose answers carry
 * either ResultData or an Error. The channel lookup throws on an error or an unrecognised channel
 * name, while the address search and the update hand failures back as Result values. The update
 * writes to the customer repository only after the server has accepted the change.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Http;

namespace Bellalin.Mobile.Models.ProfileChange
{
    /// <summary>
    /// The customer's address change through the insurer's API: which channel may change it
    /// (GET api/customer/address-change-channel: InApp, Web or Phone), the addresses at a postcode
    /// (GET api/addresses) and the change itself (PUT api/customer/address), which is also written
    /// to the stored customer so the profile shows it at once.
    /// </summary>
    public class ProfileChangeBehavior : IProfileChangeBehavior
    {
        private readonly IHttpServiceClient _http;
        private readonly IBasicRepository<Customer.Customer> _customerRepository;

        public ProfileChangeBehavior(IHttpServiceClient http, IBasicRepository<Customer.Customer> customerRepository)
        {
            _http = http;
            _customerRepository = customerRepository;
        }

        /// <summary>
        /// Throws when the server cannot say: no channel is offered on a guess.
        /// </summary>
        public async Task<Channel> GetAddressChangeChannelAsync(CancellationToken cancellationToken)
        {
            var answer = await _http.GetAsync<ChannelAnswer>("api/customer/address-change-channel", cancellationToken).ConfigureAwait(false);
            if (answer.Error != null)
                throw new InvalidOperationException("The address change channel could not be read: " + answer.Error);

            // A missing body gives null, which falls to the default case and throws. Matching is
            // case-sensitive, so "InApp" gives Channel.App but "inapp" throws.
            switch (answer.ResultData?.Channel)
            {
                case "InApp":
                    return Channel.App;
                case "Web":
                    return Channel.Web;
                case "Phone":
                    return Channel.Phone;
                default:
                    throw new InvalidOperationException("Unknown address change channel: " + answer.ResultData?.Channel);
            }
        }

        public async Task<Result<IList<Address>>> FindAddressesAsync(string postcode, CancellationToken cancellationToken)
        {
            // A null postcode is sent as empty text. Escaping keeps spaces and symbols from
            // breaking the query, so "AB1 2CD" goes out as "AB1%202CD".
            var answer = await _http.GetAsync<List<Address>>("api/addresses?postcode=" + Uri.EscapeDataString(postcode ?? string.Empty), cancellationToken)
                                    .ConfigureAwait(false);
            // A success with no body becomes an empty list, as the interface promises. On an error
            // the data is null.
            return new Result<IList<Address>>(answer.ResultData ?? (answer.Error == null ? new List<Address>() : null), answer.Error);
        }

        public async Task<Result> UpdateAddressAsync(Address newAddress, CancellationToken cancellationToken)
        {
            var answer = await _http.PutAsync<AddressChangeAnswer>("api/customer/address", new { Address = newAddress }, cancellationToken)
                                    .ConfigureAwait(false);
            if (answer.Error != null)
                return new Result(answer.Error);

            // If there is no stored customer or profile, the local copy is left alone and success
            // is still returned, since the server change stands.
            var customer = await _customerRepository.Get<Customer.Customer>().ConfigureAwait(false);
            if (customer?.Profile != null)
            {
                // The address the server returns is preferred, and the one sent is used when the
                // answer has none.
                customer.Profile.Address = answer.ResultData?.Address ?? newAddress;
                await _customerRepository.Update(customer).ConfigureAwait(false);
            }

            return new Result();
        }

        private class ChannelAnswer
        {
            public string Channel { get; set; }
        }

        private class AddressChangeAnswer
        {
            public Address Address { get; set; }
        }
    }
}
