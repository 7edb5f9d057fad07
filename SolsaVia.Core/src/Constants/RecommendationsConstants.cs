/*
 * Holds recommendation creative identifiers for motor, multi-car, breakdown rescue and travel. All
 * four share the same prefix before the dot.
 */
namespace SolsaVia.Core.Constants
{
    public static class RecommendationsConstants
    {
        public const string MotorCreativeId = "SOLSAVIA_LP.MAMotorPenLP";
        public const string MultiCarCreativeId = "SOLSAVIA_LP.MAMultiVehLP";
        public const string BreakdownRescueCreativeId = "SOLSAVIA_LP.MARescueGenLP";
        public const string TravelCreativeId = "SOLSAVIA_LP.MATravelLP";
    }
}
