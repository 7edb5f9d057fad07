/*
 * Contract for retirement age sections, plus a call that loads one policy's values and returns no
 * task to await.
 */
namespace Bellalin.Mobile.ViewModels.Operations.Elements
{
    public interface IYourRetirementAgeOperation : IElementSectionViewModelOperation<YourRetirementAgeOperationModel>
    {
        void InitializePensionValues(string policyNumber);
    }
}
