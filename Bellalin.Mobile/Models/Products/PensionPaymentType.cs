namespace Bellalin.Mobile.Models.Products
{
    public enum PensionPaymentType
    {
        /// <summary>
        /// PersonalContribution is the default when no type is set.
        /// </summary>
        PersonalContribution,
        EmployerContribution,
        SalaryExchangeContribution,
        ThirdPartyContribution
    }
}
