using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Engine
{
    /// <summary>
    /// What runs behind the screens: the start-up processes and the background behaviours that
    /// listen on the event bus.
    /// </summary>
    public interface IAppEngine
    {
        bool IsStarted { get; }

        /// <summary>
        /// Runs once; later calls return at once.
        /// </summary>
        Task Start();
    }
}
