namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    /// <summary>
    /// The framework's texts for ISinglePaymentInAppEditFundAllocationResources, from the SinglePaymentInAppEditFundAllocationResourcesStrings string table.
    /// </summary>
    public class SinglePaymentInAppEditFundAllocationResources : ISinglePaymentInAppEditFundAllocationResources
    {
        public string ButtonConfirm => SinglePaymentInAppEditFundAllocationResourcesStrings.ButtonConfirm;

        public string TrailingText => SinglePaymentInAppEditFundAllocationResourcesStrings.TrailingText;
    }
}
