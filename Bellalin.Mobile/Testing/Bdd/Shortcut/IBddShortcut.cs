using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Testing.Bdd.Shortcut
{
    /// <summary>
    /// A test-only step that puts the app's local state straight into a known shape (e.g. a
    /// registered user), so a UI test can skip the screens that would build it. Named by
    /// [BddShortcut].
    /// </summary>
    public interface IBddShortcut
    {
        /// <summary>
        /// Data, when given, shapes what the shortcut writes; it throws BddShortcutException when
        /// the result cannot be verified.
        /// </summary>
        Task TakeShortcut(JObject data = null);
    }
}
