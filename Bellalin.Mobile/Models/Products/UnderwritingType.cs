namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// How a health policy was underwritten, e.g. short name "MHD", full name "Moratorium".
    /// </summary>
    public class UnderwritingType
    {
        public string ShortName { get; set; }

        public string FullName { get; set; }
    }
}
