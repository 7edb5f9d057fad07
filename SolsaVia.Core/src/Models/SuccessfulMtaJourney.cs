/*
 * Class with no members, so its instances carry no data of their own.
 */
namespace SolsaVia.Core.Models
{
    public class SuccessfulMtaJourney
    {
        public SuccessfulMtaJourney()
        {
        }
    }
}
