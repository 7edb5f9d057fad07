/*
 * Has the same contract as the generic section operation it extends, under another name.
 */
namespace Bellalin.Mobile.ViewModels.Operations.Elements
{
    public interface IElementViewModelOperation<TModel> : IElementSectionViewModelOperation<TModel>
    {

    }
}
