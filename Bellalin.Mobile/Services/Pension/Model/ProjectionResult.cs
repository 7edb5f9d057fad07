namespace Bellalin.Mobile.Services.Pension.Model
{
    /// <summary>
    /// A pension's projected value at retirement; read by the pension screens (job 59).
    /// </summary>
    public class ProjectionResult
    {
    }
}
