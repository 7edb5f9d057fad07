using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.LinkHandling
{
    /// <summary>
    /// Handles one kind of app link (registered by name under ILinkInterpreter).
    /// </summary>
    public interface ILinkInterpreter
    {
        bool CanInterpret(Uri uri);

        Task Interpret(Uri uri);
    }
}
