/*
 * Extends the developer-mode configuration changes with this app's own AppConfiguration, for the
 * replacement behaviour and start-up process.
 */
using Bellalin.Mobile.Repositories.Models.Developer;

namespace SolsaVia.Core.Developer
{
    public class SolsaViaDeveloperModeConfigChanges : DeveloperModeConfigChanges
    {
        public Models.AppConfiguration AppConfiguration { get; set; }
    }
}
