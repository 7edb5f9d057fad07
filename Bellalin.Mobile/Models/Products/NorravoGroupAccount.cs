namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// A group account administered on the Norravo platform.
    /// </summary>
    public class NorravoGroupAccount : GroupAccount
    {
    }
}
