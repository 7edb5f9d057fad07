/*
 * The colour status for a score change. Green comes first, so it is the default value.
 */
namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public enum ScoreDeltaStatus
    {
        Green,
        Black,
        Red
    }
}
