/*
 * Maps an insurance product to its PolicyValidityState; PolicyValidityStateCalculator implements
 * it.
 */
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.Application.Support.Calculator
{
    public interface IPolicyValidityStateCalculator
    {
        PolicyValidityState GetState(InsuranceProduct product);
    }
}
