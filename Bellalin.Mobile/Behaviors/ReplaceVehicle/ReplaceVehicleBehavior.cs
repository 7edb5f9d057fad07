using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models;

namespace Bellalin.Mobile.Behaviors.ReplaceVehicle
{
    /// <summary>
    /// Keeps the replace-vehicle quote in progress in its repository, one step at a time, and
    /// remembers the replacements accepted in this session (by the registration being replaced)
    /// so that the policy details can show them until the change has happened.
    /// </summary>
    public class ReplaceVehicleBehavior : IReplaceVehicleBehavior
    {
        private const int MinimumRegistrationLength = 2;
        private const int MaximumRegistrationLength = 7;

        private readonly IBasicRepository<ReplaceVehicleQuote> _quoteRepository;
        private readonly IDateTimeProvider _dateTimeProvider;
        private readonly object _lock = new object();
        private readonly IDictionary<string, string> _acceptedReplacements = new Dictionary<string, string>();

        public ReplaceVehicleBehavior(IBasicRepository<ReplaceVehicleQuote> quoteRepository, IDateTimeProvider dateTimeProvider)
        {
            _quoteRepository = quoteRepository;
            _dateTimeProvider = dateTimeProvider;
        }

        public bool IsEligibleForVehicleReplacement(MotorProduct product)
        {
            // One insured vehicle, a known policy, and no replacement already under way.
            if (product?.InsuredVehicles == null || product.InsuredVehicles.Count != 1 || string.IsNullOrEmpty(product.PolicyNumber))
                return false;

            return !HasPendingVehicleReplacement(product.InsuredVehicles.Single().Registration);
        }

        public bool HasPendingVehicleReplacement(string registration) =>
            GetPendingVehicleReplacementState(registration) != VehicleReplacementState.None;

        public string GetVehicleReplacementDate(string registration)
        {
            lock (_lock)
            {
                var key = NormaliseRegistration(registration);
                return key != null && _acceptedReplacements.TryGetValue(key, out var date) ? date : null;
            }
        }

        public VehicleReplacementState GetPendingVehicleReplacementState(string registration)
        {
            var dateOfChange = ParseShortDate(GetVehicleReplacementDate(registration));
            if (dateOfChange == null)
                return VehicleReplacementState.None;

            var today = _dateTimeProvider.CurrentDateLocal().Date;
            if (dateOfChange.Value.Date > today)
                return VehicleReplacementState.Upcoming;

            // On the day of change the old car stays covered until the insurer has processed the
            // change; afterwards nothing is pending any more.
            return dateOfChange.Value.Date == today ? VehicleReplacementState.AwaitingChangeTransaction : VehicleReplacementState.None;
        }

        public bool IsValidRegistration(string registration)
        {
            var normalised = NormaliseRegistration(registration);
            return normalised != null
                && normalised.Length >= MinimumRegistrationLength
                && normalised.Length <= MaximumRegistrationLength
                && normalised.All(char.IsLetterOrDigit)
                && normalised.Any(char.IsDigit);
        }

        public Task StartNewQuote(string policyNumber, string currentRegistration) =>
            _quoteRepository.Update(new ReplaceVehicleQuote
            {
                PolicyNumber = policyNumber,
                CurrentRegistrationNumber = currentRegistration
            });

        public async Task<ReplaceVehicleQuote> GetQuote() =>
            await _quoteRepository.Get<ReplaceVehicleQuote>() ?? throw new InvalidOperationException("No replace-vehicle quote has been started.");

        public Task UpdateDateOfChange(string dateOfChange) => UpdateQuote(q => q.DateOfChange = dateOfChange);

        public async Task<Result<VehicleLookupResult>> LookupVehicle(string registration, CancellationToken cancellationToken)
        {
            var result = await RequestVehicleLookup(NormaliseRegistration(registration), cancellationToken);
            if (result?.ResultData != null)
            {
                await UpdateQuote(q => q.ReturnedVehicles = result.ResultData.Vehicles ?? new List<Vehicle>());
            }

            return result;
        }

        public Task UpdateSelectedVehicle(Vehicle vehicle) => UpdateQuote(q =>
        {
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
                await UpdateQuote(q => q.QuoteSequenceNumber = result.ResultData.Quote.QuoteReference);
            }

            return result;
        }

        public async Task<Result> AcceptQuote(CancellationToken cancellationToken)
        {
            var quote = await GetQuote();
            var result = await RequestQuoteAcceptance(quote, cancellationToken);
            if (result != null && result.IsSuccess)
            {
                var key = NormaliseRegistration(quote.CurrentRegistrationNumber);
                if (key != null)
                {
                    lock (_lock)
                    {
                        _acceptedReplacements[key] = quote.DateOfChange;
                    }
                }
            }

            return result;
        }

        // The insurer's vehicle lookup, quote and acceptance calls are the service layer's.
        protected virtual Task<Result<VehicleLookupResult>> RequestVehicleLookup(string registration, CancellationToken cancellationToken) =>
            throw new NotImplementedException("job 44");

        protected virtual Task<Result<MotorMtaQuoteResult>> RequestQuote(ReplaceVehicleQuote quote, CancellationToken cancellationToken) =>
            throw new NotImplementedException("job 44");

        protected virtual Task<Result> RequestQuoteAcceptance(ReplaceVehicleQuote quote, CancellationToken cancellationToken) =>
            throw new NotImplementedException("job 44");

        private async Task UpdateQuote(Action<ReplaceVehicleQuote> change)
        {
            var quote = await GetQuote();
            change(quote);
            await _quoteRepository.Update(quote);
        }

        private static string NormaliseRegistration(string registration) =>
            string.IsNullOrWhiteSpace(registration) ? null : new string(registration.Where(c => !char.IsWhiteSpace(c)).ToArray()).ToUpperInvariant();

        private static DateTime? ParseShortDate(string date) =>
            DateTime.TryParseExact(date, DateTimeValueConverterStrings.ShortDateFormatString, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsed)
                ? parsed
                : (DateTime?)null;
    }
}
