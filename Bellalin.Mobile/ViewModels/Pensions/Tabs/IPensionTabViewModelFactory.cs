/*
 * Creates the pension tab view models, one method per tab kind. The detail, manage and in-app
 * single payment tabs are built from the pension product. The payment breakdown tab also takes a
 * component, a heading and subheader, the fund value, hex colours and a web navigator. The regular
 * payment, Unisure and online single payment tabs take no arguments.
 */
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Pension;

namespace Bellalin.Mobile.ViewModels.Pensions.Tabs
{
    public interface IPensionTabViewModelFactory
    {
        IPensionDetailTabViewModel CreatePensionDetailsTabViewModel(PensionProduct pensionProduct);

        IPensionManageTabViewModel CreatePensionManageTabViewModel(PensionProduct pensionProduct);

        IYourPaymentBreakdownTabViewModel CreateYourPaymentBreakdownTabViewModel(PensionComponent pensionComponent, PensionProduct pensionProduct, string headingText, string subheaderText, decimal fundValue,
            string[] hexColors, IWebNavigator webNavigator);

        ISinglePaymentInAppTabViewModel CreateSinglePaymentInAppTabViewModel(PensionProduct pensionProduct);

        ISinglePaymentUnisureTabViewModel CreateSinglePaymentUnisureTabViewModel();

        IMakePaymentsRegularPaymentTabViewModel CreateMakePaymentsRegularTabViewModel();

        ISinglePaymentOnlineTabViewModel CreateSinglePaymentOnlineTabViewModel();
    }
}
