using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Documents;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Products.Claim;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.ViewModels.Support.Products.Injection.Module
{
    /// <summary>
    /// The framework's parts of the policy screens' actions: the home claim's content, the PDF documents viewer, and
    /// unlocking a locked policy (its options, the photo ID check and the two-step prompt after it).
    /// </summary>
    public class PolicyActionsModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.RegisterType<IHomeClaimChildViewModel, HomeClaimChildViewModel>();
            container.RegisterType<IViewDocumentPdfOperation, ViewDocumentPdfOperation>();
            container.RegisterType<IElementSectionViewModelOperation<DpaUnlockOperationModel>, DpaUnlockOptionsOperation>(DpaUnlockOptionsOperation.RegistrationName);
            container.RegisterType<IElementSectionViewModelOperation<DpaUnlockPhotoOptionsOperationModel>, DpaUnlockPhotoOptionsOperation>(DpaUnlockPhotoOptionsOperation.RegistrationName);
            container.RegisterType<IMfaActivationPromptDpaUnlockChildViewModel, MfaActivationPromptDpaUnlockChildViewModel>();
        }
    }
}
