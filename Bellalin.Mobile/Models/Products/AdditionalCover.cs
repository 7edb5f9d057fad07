namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// An add-on of an online motor policy, e.g. "Motor legal services".
    /// </summary>
    public class AdditionalCover
    {
        public string AddOnType { get; set; }

        public bool IsIncludedInCover { get; set; }
    }
}
