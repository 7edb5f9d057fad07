/*
 * No error details; its type alone signals factor generation failed.
 */
namespace Bellalin.Mobile.Models.Events
{
    public class GenerateFactorErrorEvent
    {
    }
}
