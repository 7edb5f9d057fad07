/*
 * Returns a random integer between the given minimum and maximum values.
 */
namespace SolsaVia.Core.ViewModels.Claim
{
    public interface IPercentageRandomGenerator
    {
        int GetRandomNumber(int minValue, int maxValue);
    }
}
