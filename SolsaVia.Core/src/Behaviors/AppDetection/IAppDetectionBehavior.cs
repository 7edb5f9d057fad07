/*
 * Declares a synchronous call that returns the list of detected mobile apps.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Apps;

namespace SolsaVia.Core.Behaviors.AppDetection
{
    public interface IAppDetectionBehavior
    {
        IList<MobileApp> DetectApps();
    }
}
