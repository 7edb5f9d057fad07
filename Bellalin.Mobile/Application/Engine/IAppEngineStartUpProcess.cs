using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Engine
{
    /// <summary>
    /// Work the app engine runs once when the app starts, before the first screen; registered by
    /// name (several share this interface).
    /// </summary>
    public interface IAppEngineStartUpProcess
    {
        // The default body only stands until every implementer has its own Run (see requests).
        Task Run() => throw new System.NotImplementedException("job 86");
    }
}
