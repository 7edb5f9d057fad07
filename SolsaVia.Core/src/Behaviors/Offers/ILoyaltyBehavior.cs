/*
 * Declares a synchronous check of whether the user is an active loyalty reward member.
 */
namespace SolsaVia.Core.Behaviors.Offers
{
    public interface ILoyaltyBehavior
    {
        bool IsActiveLoyaltyRewardMember();
    }
}
