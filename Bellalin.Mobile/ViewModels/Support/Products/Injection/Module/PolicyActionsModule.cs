using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.ViewModels.Operations.Documents;
using Bellalin.Mobile.ViewModels.Products.Claim;

namespace Bellalin.Mobile.ViewModels.Support.Products.Injection.Module
{
    /// <summary>
    /// The framework's parts of the policy screens' actions: the home claim's content, the PDF documents viewer.
    /// </summary>
    public class PolicyActionsModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.RegisterType<IHomeClaimChildViewModel, HomeClaimChildViewModel>();
            container.RegisterType<IViewDocumentPdfOperation, ViewDocumentPdfOperation>();
        }
    }
}
