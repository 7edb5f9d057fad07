using System;
using System.Threading.Tasks;
using MvvmCross;

namespace SolsaVia.Core.Behaviors.Web
{
    /// <summary>
    /// Builds the web journey addresses for the Norravo dashboard and messages pages.
    /// </summary>
    public interface INorravoWebJourneyBehavior
    {
        Task<Uri> GenerateNorravoDashboardJourney();

        Task<Uri> GenerateNorravoMessagesJourney();
    }
}
