/*
 * Holds display names for three product types as fixed English text.
 */
namespace SolsaVia.Core.Constants
{
    public static class ProductDisplayNames
    {
        public const string LifeInsurance = "Life insurance";

        public const string CriticalIllness = "Critical illness";

        public const string IncomeProtection = "Income protection";
    }
}
