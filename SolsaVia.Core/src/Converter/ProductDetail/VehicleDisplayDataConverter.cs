/*
 * Turns a motor product into display data for each vehicle. Each insured vehicle is joined with
 * the product's drivers and driver roles to find its main and additional driver names, and its
 * cover type, no-claims text and excesses are mapped. Convert builds one entry per vehicle, but
 * only when vehicles, drivers and roles are all non-empty. ConvertForVehicle picks a single
 * vehicle by its registration. Vehicle and driver ids are strings that are parsed to integers to
 * match role ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.Models.DisplayData.ProductDetail;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Converter.ProductDetail
{
    public class VehicleDisplayDataConverter : IVehicleDisplayDataConverter
    {
        /// <summary>
        /// Both role strings are compared exactly and case-sensitively against each
        /// DriverRole.Role.
        /// </summary>
        private const string MainDriverSearchString = "Main driver";
        private const string AdditionalDriverString = "Additional driver";

        /// <summary>
        /// Descriptions dropped from tier 3 excesses on the Bellalin Plus variant; matched ignoring
        /// case.
        /// </summary>
        private readonly string[] _bellalinPlusPremiumExcessExclusions = {
            "Windscreen repair excess",
            "Windscreen replacement excess",
            "Non approved repairer excess"
        };

        /// <summary>
        /// A cover type missing from this map makes GetCoverType return a null description.
        /// </summary>
        private readonly Dictionary<MotorCoverType, string> _coverTypes = new Dictionary<MotorCoverType, string>
        {
            { MotorCoverType.Comprehensive, MotorDetailsStrings.ComprehensiveCoverDescription },
            { MotorCoverType.ThirdPartyFireAndTheft, MotorDetailsStrings.ThirdPartyFireAndTheftCoverDescription },
            { MotorCoverType.Unknown, MotorDetailsStrings.UnknownCoverDescription }
        };

        public IList<VehicleDisplayData> Convert(MotorProduct product)
        {
            Throw.IfNull(product, nameof(product));
            // Returns an empty list when vehicles, drivers or driver roles is null or empty, even
            // if vehicles exist.
            return HasData(product) ? CreateDisplayData(product) : new List<VehicleDisplayData>();
        }

        public VehicleDisplayData ConvertForVehicle(MotorProduct product, string vehicleRegistration)
        {
            Throw.IfNull(product, nameof(product));
            Throw.IfNullOrEmpty(vehicleRegistration, nameof(vehicleRegistration));
            // The registration must match exactly. If registrations repeat, the first match wins,
            // and null is returned when none matches.
            var vehicle = product.InsuredVehicles.FirstOrDefault(v => v.Registration == vehicleRegistration);
            return vehicle != null ? CreateDisplayData(product, vehicle) : null;
        }

        private IList<VehicleDisplayData> CreateDisplayData(MotorProduct product)
            => product.InsuredVehicles.Select(v => CreateDisplayData(product, v)).ToList();

        private VehicleDisplayData CreateDisplayData(MotorProduct product, InsuredVehicle vehicle)
            => new VehicleDisplayData
            {
                Registration = vehicle.Registration,
                Description = vehicle.Description + " (" + vehicle.Registration + ")",
                MainDriver = GetMainDriver(vehicle, product.Drivers, product.DriverRoles),
                AdditionalDrivers = GetAdditionalDrivers(vehicle, product.Drivers, product.DriverRoles),
                Usage = vehicle.Usage,
                OvernightLocation = vehicle.GaragingLocation,
                AnnualMileage = vehicle.Mileage,
                CoverType = GetCoverType(vehicle.CoverType),
                Tier = vehicle.Tier,
                Ncd = vehicle.YearsOfNcd + " " + vehicle.NcdCover?.ToLower(),
                Excesses = GetExcesses(product, vehicle),
                AdditionalCoverItems = vehicle.AddOnCoverDescriptions
            };


        private string GetMainDriver(InsuredVehicle vehicle, IList<Driver> drivers, IList<DriverRole> roles)
        {
            // The vehicle id is parsed for each role. Only the first role for this vehicle whose
            // text is exactly "Main driver" is used, and null roles or no match give an empty
            // string.
            var mainDriverRole = roles?.FirstOrDefault(r => r.VehicleId == ToInt(vehicle.VehicleId) && string.Equals(r.Role, MainDriverSearchString));
            if (mainDriverRole == null)
            {
                return string.Empty;
            }

            return GetDriverName(mainDriverRole.DriverId, drivers);
        }

        private List<string> GetAdditionalDrivers(
            InsuredVehicle vehicle,
            IList<Driver> drivers,
            IList<DriverRole> roles)
        {
            var list = new List<string>();
            // Null roles give an empty list. Roles whose driver is not found or has an invalid
            // name are skipped rather than added as empty strings.
            var additionalDriverRoles = roles?.Where(r => r.VehicleId == ToInt(vehicle.VehicleId) && string.Equals(r.Role, AdditionalDriverString)).ToList() ?? new List<DriverRole>();
            foreach (var additionalDriver in additionalDriverRoles)
            {
                var name = GetDriverName(additionalDriver.DriverId, drivers);
                if (name.IsNotNullOrEmpty())
                {
                    list.Add(name);
                }
            }
            return list;
        }

        private static string GetDriverName(int driverId, IList<Driver> drivers)
        {
            // A driver matches only if its parsed id equals the role's id and both of its names
            // are non-empty. An unparsable driver id becomes -1 and so matches only a role whose
            // DriverId is -1.
            var driver = drivers?.FirstOrDefault(d => ToInt(d.Id) == driverId && IsValidName(d.Name));
            return driver == null ? string.Empty : GetFormattedName(driver.Name);
        }

        private static string GetFormattedName(PersonName name) => name.FirstName + " " + name.LastName;

        private string GetCoverType(MotorCoverType coverType)
        {
            _coverTypes.TryGetValue(coverType, out string cover);

            return cover;
        }

        private IList<Excess> GetApplicableBellalinPlusPremiumExcesses(List<Excess> excesses)
        {
            // Keeps each excess whose description equals none of the exclusions, ignoring case. An
            // excess with a null description is kept.
            return excesses.Where(e => !_bellalinPlusPremiumExcessExclusions.Any(s => string.Equals(s, e.Description, StringComparison.OrdinalIgnoreCase))).ToList();
        }

        /// <summary>
        /// Only the Bellalin Plus variant at tier 3 filters excesses; otherwise the vehicle's list
        /// is returned as is.
        /// </summary>
        private IList<Excess> GetExcesses(MotorProduct product, InsuredVehicle vehicle)
        {
            return product.IsBellalinPlusVariant() && vehicle.Tier == Tier.Tier3
                ? GetApplicableBellalinPlusPremiumExcesses(vehicle.Excesses)
                : vehicle.Excesses;
        }

        private static bool IsValidName(PersonName name)
        {
            return name != null &&
                   name.FirstName.IsNotNullOrEmpty() &&
                   name.LastName.IsNotNullOrEmpty();
        }

        private static bool HasData(MotorProduct product)
        {
            return HasElements(product.InsuredVehicles) && HasElements(product.Drivers)
                                                        && HasElements(product.DriverRoles);
        }

        private static bool HasElements<T>(IList<T> list) => list != null && list.Any();

        /// <summary>
        /// Returns -1 for null, empty or non-numeric input. For example, "12" gives 12 and "A1"
        /// gives -1.
        /// </summary>
        private static int ToInt(string str)
        {
            var number = -1;
            if (int.TryParse(str, out int result))
            {
                number = result;
            }
            return number;
        }
    }
}
