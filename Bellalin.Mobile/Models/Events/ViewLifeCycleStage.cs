/*
 * Declared in lifecycle order, so Created is 0 and Destroyed is 5.
 */
namespace Bellalin.Mobile.Models.Events
{
    public enum ViewLifeCycleStage
    {
        Created,
        Appearing,
        Appeared,
        Disappearing,
        Disappeared,
        Destroyed
    }
}
