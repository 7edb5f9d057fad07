namespace Bellalin.Mobile.ViewModels.Navigation
{
    /// <summary>
    /// Opens LazyOperationElementBasedViewModel: the screen title and the registration name of the
    /// element operation that builds its sections.
    /// </summary>
    public class LazyOperationNavigationContext
    {
        public string Title { get; set; }

        public string ElementOperationName { get; set; }
    }
}
