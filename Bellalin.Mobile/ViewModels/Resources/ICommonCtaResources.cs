namespace Bellalin.Mobile.ViewModels.Resources
{
    /// <summary>
    /// Button texts shared by many screens.
    /// </summary>
    public interface ICommonCtaResources
    {
        string Ok { get; }

        string Cancel { get; }

        string Yes { get; }

        string No { get; }

        string Dismiss { get; }
    }
}
