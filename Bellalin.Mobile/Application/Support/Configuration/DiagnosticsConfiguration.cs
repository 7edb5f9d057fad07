namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// Android diagnostics settings (section "DiagnosticsConfiguration" under "Android"); read by the diagnostics component (job 85).
    /// </summary>
    public class DiagnosticsConfiguration
    {
    }
}
