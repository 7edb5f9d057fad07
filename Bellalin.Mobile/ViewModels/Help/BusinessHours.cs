namespace Bellalin.Mobile.ViewModels.Help
{
    /// <summary>
    /// One line of opening hours: the day or days, and the times (or "Closed").
    /// </summary>
    public class BusinessHours
    {
        public string Day { get; set; }

        public string Time { get; set; }
    }
}
