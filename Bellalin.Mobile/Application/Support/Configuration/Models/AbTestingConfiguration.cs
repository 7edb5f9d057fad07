namespace Bellalin.Mobile.Application.Support.Configuration.Models
{
    /// <summary>
    /// The A/B testing locations asked for at app start.
    /// </summary>
    public class AbTestingConfiguration
    {
        public string Login2SVActivation { get; set; }
    }
}
