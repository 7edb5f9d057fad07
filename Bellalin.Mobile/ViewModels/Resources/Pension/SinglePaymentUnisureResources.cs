namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    /// <summary>
    /// The framework's texts for ISinglePaymentUnisureResources, from the SinglePaymentUnisureResourcesStrings string table.
    /// </summary>
    public class SinglePaymentUnisureResources : ISinglePaymentUnisureResources
    {
        public string MakePaymentTitle => SinglePaymentUnisureResourcesStrings.MakePaymentTitle;
    }
}
