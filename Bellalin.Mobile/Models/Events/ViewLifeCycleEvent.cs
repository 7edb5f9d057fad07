/*
 * Reports which view model reached which stage; the stage defaults to Created.
 */
namespace Bellalin.Mobile.Models.Events
{
    public class ViewLifeCycleEvent
    {
        public string ViewModelName { get; set; }

        public ViewLifeCycleStage ViewLifeCycleStage { get; set; }
    }
}
