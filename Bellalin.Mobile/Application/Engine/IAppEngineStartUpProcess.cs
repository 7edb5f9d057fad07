using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Engine
{
    /// <summary>
    /// Work the app engine runs once when the app starts, before the first screen; registered by
    /// name (several share this interface).
    /// </summary>
    public interface IAppEngineStartUpProcess
    {
        Task Run();
    }
}
