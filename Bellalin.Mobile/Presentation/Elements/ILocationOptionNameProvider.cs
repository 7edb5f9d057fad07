namespace Bellalin.Mobile.Presentation.Elements
{
    public interface ILocationOptionNameProvider
    {
        /// <summary>
        /// The label the platform's settings give the "allow all the time" location option.
        /// </summary>
        string GetBackgroundPermissionOptionLabel();
    }
}
