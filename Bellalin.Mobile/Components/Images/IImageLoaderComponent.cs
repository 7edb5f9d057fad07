namespace Bellalin.Mobile.Components.Images
{
    /// <summary>
    /// The platform's remote image loader; set up once at app start.
    /// </summary>
    public interface IImageLoaderComponent
    {
        void Initialize();
    }
}
