namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// Android diagnostics settings (section "DiagnosticsConfiguration" under "Android"); read by the diagnostics component.
    /// </summary>
    public class DiagnosticsConfiguration
    {
    }
}
