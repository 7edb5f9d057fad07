namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    /// <summary>
    /// What an element-based screen hands to its base: one ElementCollectionView per section of
    /// the view model (slot i shows section i; an empty slot leaves its section unshown).
    /// </summary>
    public class ElementBasedViewControls
    {
        public const int MaxHolders = 10;

        public const int GeneralElementsIndex = 0;

        public const int ActionsElementsIndex = 1;

        public ElementCollectionView[] ElementsHolders { get; } = new ElementCollectionView[MaxHolders];
    }
}
