namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public interface IDisplayDataCommandCreatorFactory
    {
        /// <summary>
        /// The command creator for cards of the given type, or null when the type has none.
        /// </summary>
        IDisplayDataCommandCreator GetDisplayDataCommandCreator(DisplayDataType displayDataType);
    }
}
