using System.Collections.Generic;

namespace Bellalin.Mobile.Behaviors.Pensions
{
    /// <summary>
    /// The pension providers whose policies can show a snapshot.
    /// </summary>
    public interface IPensionSnapshotProviderWhitelist
    {
        IList<string> Providers { get; }
    }
}
