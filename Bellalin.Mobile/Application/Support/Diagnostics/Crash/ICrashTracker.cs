using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Support.Diagnostics.Crash
{
    public interface ICrashTracker
    {
        Task<PreviousSessionCrashStatus> GetPreviousSessionCrashStatus();
    }
}
