/*
 * No members; signals only that factor verification succeeded.
 */
namespace Bellalin.Mobile.Models.Events
{
    public class VerifyFactorSuccessEvent
    {
    }
}
