namespace Bellalin.Mobile.Models.Pension
{
    /// <summary>
    /// How the money in a pension is invested: in a managed option or in funds the saver chooses.
    /// </summary>
    public enum InvestmentApproach
    {
        Unknown,
        Managed,
        ChooseYourOwn
    }
}
