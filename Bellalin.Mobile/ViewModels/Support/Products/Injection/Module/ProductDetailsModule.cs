/*
 * Registers the product detail screens' parts with the app container, mapping each interface to
 * the class resolved for it: header and section header creators, the status panel creator and data
 * validator for any product type, the renewal behavior and operation, the documents and support
 * behaviors, and the policy help child view model. The creator and validator are registered as
 * open generics, so one line serves every product type. Nothing here builds an instance; the
 * container does that when an interface is later resolved.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Behaviors.Documents;
using Bellalin.Mobile.Behaviors.Renew;
using Bellalin.Mobile.Behaviors.Support;
using Bellalin.Mobile.Presentation.Details.ViewModels.Header;
using Bellalin.Mobile.ViewModels.Help;
using Bellalin.Mobile.ViewModels.Operations.Renew;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Information;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Status;

namespace Bellalin.Mobile.ViewModels.Support.Products.Injection.Module
{
    /// <summary>
    /// The framework's parts of the product detail screens: header, status panel, section
    /// headers, the product data validators for every product type, the renewal journey,
    /// the policies' documents, their support lines and help screens, and the renewal review.
    /// </summary>
    public class ProductDetailsModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.RegisterType<IProductDetailsHeaderViewModelCreator, ProductDetailsHeaderViewModelCreator>();
            // Open generic registration: resolving
            // IProductDetailsStatusViewModelCreator<MotorProduct> yields
            // ProductDetailsStatusViewModelCreator<MotorProduct>, so no per-product line is
            // needed.
            container.RegisterType(typeof(IProductDetailsStatusViewModelCreator<>), typeof(ProductDetailsStatusViewModelCreator<>));
            // ProductDataValidator<T> requires T to be a Product, so this mapping can only be
            // closed over Product types; IProductDataValidator<string>, for example, cannot be
            // built from it.
            container.RegisterType(typeof(IProductDataValidator<>), typeof(ProductDataValidator<>));
            container.RegisterType<IVehicleDetailsInformationSectionHeaderViewModelCreator, VehicleDetailsInformationSectionHeaderViewModelCreator>();
            container.RegisterType<IAddressDetailsInformationSectionHeaderViewModelCreator, AddressDetailsInformationSectionHeaderViewModelCreator>();
            container.RegisterType<IRenewWebJourneyBehavior, RenewWebJourneyBehavior>();
            // DocumentsBehavior alone goes through LazyRegisterInstance instead of RegisterType,
            // so how its instance is created and shared follows that method, not the other
            // registrations here.
            container.LazyRegisterInstance<IDocumentsBehavior, DocumentsBehavior>();
            container.RegisterType<IPolicySupportBehavior, PolicySupportBehavior>();
            container.RegisterType<IHelpPolicyChildViewModel, HelpPolicyChildViewModel>();
            container.RegisterType<IRenewYourPolicyOperation, RenewYourPolicyOperation>();
        }
    }
}
