/*
 * Registers the Android fragment factories with the injection container, so a request for either
 * interface resolves to its concrete factory type.
 */
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Module;
using SolsaVia.Droid.Views.Fragments;

namespace SolsaVia.Droid.Injection.Module
{
	public class Module : IModule
	{
		public void RegisterWithContainer(IAppContainer container,
			InjectionConfiguration injectionConfiguration = null)
		{
			container.RegisterType<IMvxFragmentFactory, MvxFragmentFactory>();

			container.RegisterType<ISolsaViaFragmentFactory, SolsaViaFragmentFactory>();
		}
	}

}
