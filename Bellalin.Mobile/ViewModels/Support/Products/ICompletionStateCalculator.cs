using System;

namespace Bellalin.Mobile.ViewModels.Support.Products
{
    public interface ICompletionStateCalculator
    {
    }
}
