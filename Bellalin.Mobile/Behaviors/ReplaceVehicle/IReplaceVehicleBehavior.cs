using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Repositories.Models;

namespace Bellalin.Mobile.Behaviors.ReplaceVehicle
{
    /// <summary>
    /// The replace-vehicle (mid-term adjustment) journey: the quote in progress is kept locally
    /// (ReplaceVehicleQuote) while the customer fills it in step by step, then quoted and accepted
    /// by the insurer.
    /// </summary>
    public interface IReplaceVehicleBehavior
    {
        bool IsEligibleForVehicleReplacement(MotorProduct product);

        bool HasPendingVehicleReplacement(string registration);

        /// <summary>
        /// The date of change of the accepted replacement of the vehicle, as a short date string.
        /// </summary>
        string GetVehicleReplacementDate(string registration);

        VehicleReplacementState GetPendingVehicleReplacementState(string registration);

        bool IsValidRegistration(string registration);

        Task StartNewQuote(string policyNumber, string currentRegistration);

        Task<ReplaceVehicleQuote> GetQuote();

        Task UpdateDateOfChange(string dateOfChange);

        Task<Result<VehicleLookupResult>> LookupVehicle(string registration, CancellationToken cancellationToken);

        Task UpdateSelectedVehicle(Vehicle vehicle);

        Task UpdateVehicleValue(string value);

        Task<Result<MotorMtaQuoteResult>> GenerateQuote(CancellationToken cancellationToken);

        Task<Result> AcceptQuote(CancellationToken cancellationToken);
    }
}
