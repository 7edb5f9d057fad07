namespace Bellalin.Mobile.Repositories.Models.Extensions
{
    /// <summary>
    /// MyDrive distances are recorded in metres.
    /// </summary>
    public static class DistanceExtensions
    {
        private const double MetresPerMile = 1609.344;

        public static double GetDistanceInMiles(this double distanceInMetres) => distanceInMetres / MetresPerMile;
    }
}
