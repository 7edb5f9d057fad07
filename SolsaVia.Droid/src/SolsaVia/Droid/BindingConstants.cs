/*
 * Shared string constants for the binding target names Click and Checked, visible only inside this
 * assembly.
 */
namespace SolsaVia.Droid
{
    internal static class BindingConstants
    {
        internal const string Click   = "Click";
        internal const string Checked = "Checked";
    }
}
