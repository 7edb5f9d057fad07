namespace Bellalin.Mobile.ViewModels.Support.Products
{
    public class CompletionStateCalculator : ICompletionStateCalculator
    {
    }
}
