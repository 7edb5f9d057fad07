namespace Bellalin.Mobile.ViewModels.Mvx
{
    /// <summary>
    /// The common texts under the name the MvvmCross-side code uses: the Resources.CommonStrings table.
    /// </summary>
    public class CommonStrings : Resources.CommonStrings
    {
    }
}
