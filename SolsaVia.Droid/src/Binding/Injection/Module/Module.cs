/*
 * Registers, in the container, the builders that bind view-model data to four custom MyDrive
 * views. Each builder is registered under IBindingFunctionBuilder of its own view type, so the
 * binding layer can resolve the right builder for a given view.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.ViewModels.Binding;
using SolsaVia.Droid.Views.MyDrive.Detail;
using SolsaVia.Droid.Views.MyDrive;

namespace SolsaVia.Droid.Views.Binding.Injection.Module
{
    public class Module : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.RegisterType<IBindingFunctionBuilder<MyDriveInsightsDetailScoreView>, MyDriveInsightsDetailScoreViewBindingFunction>();
            container.RegisterType<IBindingFunctionBuilder<MyDriveInsightsOverallView>, MyDriveInsightsOverallViewBindingFunction>();
            container.RegisterType<IBindingFunctionBuilder<MyDriveScoreSummaryView>, MyDriveScoreSummaryViewBindingFunction>();
            container.RegisterType<IBindingFunctionBuilder<SummaryBreakdownView>, SummaryBreakdownViewBindingFunction>();
        }
    }
}
