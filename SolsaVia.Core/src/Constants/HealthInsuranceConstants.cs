/*
 * Holds short uppercase health insurance codes as const strings, which the compiler copies into
 * the code that references them.
 */
namespace SolsaVia.Core.Constants
{
    public static class HealthInsuranceConstants
    {
        public const string Fmu = "FMU";

        public const string Cme = "CME";

        public const string Cmori = "CMORI";

        public const string Mhd = "MHD";

        public const string Mori = "MORI";
    }
}
