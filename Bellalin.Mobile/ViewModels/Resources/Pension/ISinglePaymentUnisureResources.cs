/*
 * Holds only the make payment title for Unisure single payments.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    public interface ISinglePaymentUnisureResources
    {
        string MakePaymentTitle { get; }
    }
}
