namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    /// <summary>
    /// The framework's texts for ISinglePaymentMyMoneyResources, from the SinglePaymentMyMoneyResourcesStrings string table.
    /// </summary>
    public class SinglePaymentMyMoneyResources : ISinglePaymentMyMoneyResources
    {
        public string MakePaymentTitle => SinglePaymentMyMoneyResourcesStrings.MakePaymentTitle;
    }
}
