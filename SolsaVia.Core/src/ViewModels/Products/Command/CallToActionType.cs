/*
 * The call-to-action slots: One, Two, Banner or Unknown. One comes first, so it is the default
 * value.
 */
namespace SolsaVia.Core.ViewModels.Products.Command
{
    public enum CallToActionType
    {
        One,
        Two,
        Banner,
        Unknown
    }
}
