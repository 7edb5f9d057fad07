/*
 * Holds only the make payment title for MyMoney single payments.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    public interface ISinglePaymentMyMoneyResources
    {
        string MakePaymentTitle { get; }
    }
}
