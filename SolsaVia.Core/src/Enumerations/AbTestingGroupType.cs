/*
 * Lists the two A/B testing groups by name.
 */
namespace SolsaVia.Core.Enumerations
{
    public enum AbTestingGroupType
    {
        DashboardFullStop,
        Login2SvActivation
    }
}
