/*
 * Builds transfer value sections from its model; InitializeValues loads a policy's values and
 * returns nothing to await.
 */
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public interface IPensionTransferValueOperation : IElementSectionViewModelOperation<PensionTransferValueOperationModel>
    {
        void InitializeValues(string policyNumber);
    }
}
