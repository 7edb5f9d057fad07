/*
 * DebitCard is 0, so an unset payment method reads as DebitCard.
 */
namespace Bellalin.Mobile.Models.Pension
{
    public enum PaymentMethod
    {
        DebitCard,
        BACS
    }
}
