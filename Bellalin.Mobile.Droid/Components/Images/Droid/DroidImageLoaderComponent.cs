namespace Bellalin.Mobile.Components.Images.Droid
{
    /// <summary>
    /// The remote image loader. Images are given to views as data (no pixels are drawn here), so
    /// setting it up only marks it ready.
    /// </summary>
    public class DroidImageLoaderComponent : IImageLoaderComponent
    {
        public bool IsInitialized { get; private set; }

        public void Initialize() => IsInitialized = true;
    }
}
