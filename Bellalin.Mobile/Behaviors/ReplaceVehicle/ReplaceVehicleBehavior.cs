/*
 * Drives the replace-vehicle journey as an ordered sequence of steps. StartNewQuote creates the
 * stored quote. The date, lookup, chosen-vehicle and value steps each load that quote, change one
 * field and save it back. GenerateQuote sends the quote to the insurer and records the returned
 * reference, which AcceptQuote then puts in its request path. Every step after StartNewQuote
 * throws InvalidOperationException if no quote is stored. Accepted replacements are kept in a
 * lock-guarded in-memory dictionary, and the pending state is worked out by comparing the stored
 * date with today's local date.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.Services.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Behaviors.ReplaceVehicle
{
    /// <summary>
    /// Keeps the replace-vehicle quote in progress in its repository, one step at a time, and
    /// remembers the replacements accepted in this session (by the registration being replaced)
    /// so that the policy details can show them until the change has happened. The lookup, the
    /// quote and its acceptance are the insurer's (api/vehicles, api/products/{number}/
    /// vehicle-replacement/quotes).
    /// </summary>
    public class ReplaceVehicleBehavior : IReplaceVehicleBehavior
    {
        /// <summary>
        /// These bounds apply after whitespace is removed, so "AB12 CDE" counts as 7 characters and
        /// passes.
        /// </summary>
        private const int MinimumRegistrationLength = 2;
        private const int MaximumRegistrationLength = 7;

        private readonly IBasicRepository<ReplaceVehicleQuote> _quoteRepository;
        private readonly IDateTimeProvider _dateTimeProvider;
        private readonly IHttpServiceClient _http;
        private readonly object _lock = new object();
        /// <summary>
        /// Maps a normalised outgoing registration to its date of change as a short date string; it
        /// is held only in memory, so a new instance starts empty.
        /// </summary>
        private readonly IDictionary<string, string> _acceptedReplacements = new Dictionary<string, string>();

        public ReplaceVehicleBehavior(IBasicRepository<ReplaceVehicleQuote> quoteRepository, IDateTimeProvider dateTimeProvider, IHttpServiceClient http)
        {
            _quoteRepository = quoteRepository;
            _dateTimeProvider = dateTimeProvider;
            _http = http;
        }

        public bool IsEligibleForVehicleReplacement(MotorProduct product)
        {
            // One insured vehicle, a known policy, and no replacement already under way.
            if (product?.InsuredVehicles == null || product.InsuredVehicles.Count != 1 || string.IsNullOrEmpty(product.PolicyNumber))
                return false;

            // The count was checked to be exactly one, so Single() returns that one vehicle.
            return !HasPendingVehicleReplacement(product.InsuredVehicles.Single().Registration);
        }

        public bool HasPendingVehicleReplacement(string registration) =>
            GetPendingVehicleReplacementState(registration) != VehicleReplacementState.None;

        public string GetVehicleReplacementDate(string registration)
        {
            lock (_lock)
            {
                var key = NormaliseRegistration(registration);
                // A blank registration gives a null key, and both that and an unknown registration
                // return null.
                return key != null && _acceptedReplacements.TryGetValue(key, out var date) ? date : null;
            }
        }

        public VehicleReplacementState GetPendingVehicleReplacementState(string registration)
        {
            // A missing date, or one not in the short date format, gives None instead of throwing.
            var dateOfChange = ParseShortDate(GetVehicleReplacementDate(registration));
            if (dateOfChange == null)
                return VehicleReplacementState.None;

            var today = _dateTimeProvider.CurrentDateLocal().Date;
            // Example with today as the 10th: a change on the 12th is Upcoming, on the 10th it is
            // AwaitingChangeTransaction, and on the 9th it is None.
            if (dateOfChange.Value.Date > today)
                return VehicleReplacementState.Upcoming;

            // On the day of change the old car stays covered until the insurer has processed the
            // change; afterwards nothing is pending any more.
            return dateOfChange.Value.Date == today ? VehicleReplacementState.AwaitingChangeTransaction : VehicleReplacementState.None;
        }

        public bool IsValidRegistration(string registration)
        {
            // Example: " ab12 cd" normalises to "AB12CD", which has 6 characters, only letters and
            // digits, and at least one digit, so it is valid; "ABCDEF" fails because it has no
            // digit.
            var normalised = NormaliseRegistration(registration);
            return normalised != null
                && normalised.Length >= MinimumRegistrationLength
                && normalised.Length <= MaximumRegistrationLength
                && normalised.All(char.IsLetterOrDigit)
                && normalised.Any(char.IsDigit);
        }

        /// <summary>
        /// Replaces any quote already in progress with a fresh one that holds only the policy
        /// number and the current registration.
        /// </summary>
        public Task StartNewQuote(string policyNumber, string currentRegistration) =>
            _quoteRepository.Update(new ReplaceVehicleQuote
            {
                PolicyNumber = policyNumber,
                CurrentRegistrationNumber = currentRegistration
            });

        /// <summary>
        /// The repository result is awaited before ??, so a null stored quote reaches the throw.
        /// </summary>
        public async Task<ReplaceVehicleQuote> GetQuote() =>
            await _quoteRepository.Get<ReplaceVehicleQuote>() ?? throw new InvalidOperationException("No replace-vehicle quote has been started.");

        public Task UpdateDateOfChange(string dateOfChange) => UpdateQuote(q => q.DateOfChange = dateOfChange);

        public async Task<Result<VehicleLookupResult>> LookupVehicle(string registration, CancellationToken cancellationToken)
        {
            // The registration is normalised first, so its spacing and case do not change the
            // request.
            var result = await RequestVehicleLookup(NormaliseRegistration(registration), cancellationToken);
            if (result?.ResultData != null)
            {
                // Only a lookup with result data overwrites the stored vehicles, and a null
                // Vehicles list is stored as an empty list.
                await UpdateQuote(q => q.ReturnedVehicles = result.ResultData.Vehicles ?? new List<Vehicle>());
            }

            return result;
        }

        public Task UpdateSelectedVehicle(Vehicle vehicle) => UpdateQuote(q =>
        {
            // The description is make and model joined by a space with blank parts skipped; for
            // example, "Ford" with an empty model gives "Ford". RequestQuote rebuilds the same
            // string to find this vehicle again.
            q.QuotedVehicle = new InsuredVehicle
            {
                Registration = vehicle?.RegistrationNumber,
                Description = vehicle == null ? null : string.Join(" ", new[] { vehicle.Make, vehicle.Model }.Where(s => !string.IsNullOrWhiteSpace(s)))
            };
        });

        public Task UpdateVehicleValue(string value) => UpdateQuote(q => q.ValueOfVehicle = value);

        public async Task<Result<MotorMtaQuoteResult>> GenerateQuote(CancellationToken cancellationToken)
        {
            var quote = await GetQuote();
            var result = await RequestQuote(quote, cancellationToken);
            if (result?.ResultData?.Quote != null)
            {
                // The quote reference is saved as the sequence number that AcceptQuote puts into
                // the acceptance path.
                await UpdateQuote(q => q.QuoteSequenceNumber = result.ResultData.Quote.QuoteReference);
            }

            return result;
        }

        public async Task<Result> AcceptQuote(CancellationToken cancellationToken)
        {
            var quote = await GetQuote();
            var result = await RequestQuoteAcceptance(quote, cancellationToken);
            // The replacement is remembered only when acceptance succeeds. It is keyed by the
            // outgoing registration, so the pending state of that registration changes.
            if (result != null && result.IsSuccess)
            {
                var key = NormaliseRegistration(quote.CurrentRegistrationNumber);
                if (key != null)
                {
                    lock (_lock)
                    {
                        // Accepting again for the same registration overwrites the earlier date.
                        _acceptedReplacements[key] = quote.DateOfChange;
                    }
                }
            }

            return result;
        }

        // The insurer's vehicle register (GET api/vehicles/{registration}): the vehicles found.
        protected virtual async Task<Result<VehicleLookupResult>> RequestVehicleLookup(string registration, CancellationToken cancellationToken)
        {
            // A null registration becomes an empty path segment, and a successful reply with no
            // data is turned into an empty lookup result.
            var answer = await _http.GetAsync<VehicleLookupResult>("api/vehicles/" + Uri.EscapeDataString(registration ?? string.Empty), cancellationToken);
            return answer.Error == null
                ? new Result<VehicleLookupResult>(answer.ResultData ?? new VehicleLookupResult())
                : new Result<VehicleLookupResult>(error: JourneyError(answer.Error));
        }

        // The insurer's quote for the change; its prices and the policy as it would be after it
        // are kept in the quote.
        protected virtual async Task<Result<MotorMtaQuoteResult>> RequestQuote(ReplaceVehicleQuote quote, CancellationToken cancellationToken)
        {
            // The chosen vehicle is found again among the looked-up ones by registration and by
            // the rebuilt make-and-model description; if none matches, NewVehicle is sent as null.
            var selected = quote.ReturnedVehicles?.FirstOrDefault(v => v.RegistrationNumber == quote.QuotedVehicle?.Registration
                && string.Join(" ", new[] { v.Make, v.Model }.Where(s => !string.IsNullOrWhiteSpace(s))) == quote.QuotedVehicle?.Description);
            var answer = await _http.PostAsync<JObject>(QuotesPath(quote), new
            {
                CurrentRegistration = quote.CurrentRegistrationNumber,
                NewVehicle = selected,
                VehicleValue = quote.ValueOfVehicle,
                quote.DateOfChange
            }, cancellationToken);
            if (answer.Error != null || answer.ResultData == null)
            {
                return new Result<MotorMtaQuoteResult>(error: JourneyError(answer.Error));
            }

            // The HTTP client's own serializer settings are reused, so the reply is read the same
            // way as its other responses.
            var serializer = JsonSerializer.Create(_http.SerializerSettings);
            var result = answer.ResultData.ToObject<MotorMtaQuoteResult>(serializer);
            // Prices and the future product are copied into the quote only when the reply has a
            // NewMotorProduct object; otherwise the result is still returned but the stored quote
            // keeps its earlier figures.
            if (answer.ResultData["NewMotorProduct"] is JObject newProduct)
            {
                quote.CurrentPremium = answer.ResultData.Value<decimal>("CurrentPremium");
                quote.NewPremium = answer.ResultData.Value<decimal>("NewPremium");
                quote.ChangeInPremium = answer.ResultData.Value<decimal>("ChangeInPremium");
                // Instalments are stored as formatted currency strings, while the premiums stay as
                // decimals.
                quote.CurrentInstallment = answer.ResultData.Value<decimal>("CurrentInstallment").ToCurrencyString();
                quote.NewInstallment = answer.ResultData.Value<decimal>("NewInstallment").ToCurrencyString();
                quote.NewMotorProduct = newProduct.ToObject<MotorProduct>(serializer);
                // This saves the quote that GenerateQuote loaded; GenerateQuote's later
                // UpdateQuote reloads the quote before adding the reference.
                await _quoteRepository.Update(quote);
            }

            return new Result<MotorMtaQuoteResult>(result);
        }

        protected virtual async Task<Result> RequestQuoteAcceptance(ReplaceVehicleQuote quote, CancellationToken cancellationToken)
        {
            // The body is an empty object; for example, policy P1 with sequence number 7 posts to
            // api/products/P1/vehicle-replacement/quotes/7/acceptance.
            var answer = await _http.PostAsync<JObject>(QuotesPath(quote) + "/" + Uri.EscapeDataString(quote.QuoteSequenceNumber ?? string.Empty) + "/acceptance", new { }, cancellationToken);
            return answer.Error == null ? new Result() : new Result(JourneyError(answer.Error));
        }

        private static string QuotesPath(ReplaceVehicleQuote quote) =>
            "api/products/" + Uri.EscapeDataString(quote.PolicyNumber ?? string.Empty) + "/vehicle-replacement/quotes";

        /// <summary>
        /// The journey's screens tell failures apart by their exact type: no connection, no result
        /// (too few details of the vehicle, or nothing to quote), a refused sign-in, a server
        /// failure, else unknown.
        /// </summary>
        private static Error JourneyError(Error error)
        {
            // Cases are tried in order, so a ConnectionError is never treated as a 404. An API
            // error with status 404 becomes NoResultError even if it is also an authentication or
            // server error. A null error falls to the default case.
            switch (error)
            {
                case ConnectionError _:
                    return new ConnectionError(error.Message);
                case IApiError apiError when apiError.StatusCode == 404:
                    return new NoResultError(error.Message);
                case AuthenticationError _:
                    return new AuthenticationError(error.Message);
                case ServerError _:
                    return new ServerError(error.Message);
                default:
                    return new UnknownError(error?.Message);
            }
        }

        private async Task UpdateQuote(Action<ReplaceVehicleQuote> change)
        {
            // This goes through GetQuote, so every update step throws when no quote has been
            // started.
            var quote = await GetQuote();
            change(quote);
            await _quoteRepository.Update(quote);
        }

        /// <summary>
        /// Removes all whitespace, not only at the ends, then upper-cases with the invariant
        /// culture; blank input gives null.
        /// </summary>
        private static string NormaliseRegistration(string registration) =>
            string.IsNullOrWhiteSpace(registration) ? null : new string(registration.Where(c => !char.IsWhiteSpace(c)).ToArray()).ToUpperInvariant();

        /// <summary>
        /// Uses the app's short date format with the invariant culture; null input or input that
        /// does not match gives null.
        /// </summary>
        private static DateTime? ParseShortDate(string date) =>
            DateTime.TryParseExact(date, DateTimeValueConverterStrings.ShortDateFormatString, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsed)
                ? parsed
                : (DateTime?)null;
    }
}
