namespace Bellalin.Mobile.Models.Recommendations
{
    /// <summary>
    /// What a recommendation is about, e.g. ProductType "Van".
    /// </summary>
    public class Context
    {
        public string ProductType { get; set; }
    }
}
