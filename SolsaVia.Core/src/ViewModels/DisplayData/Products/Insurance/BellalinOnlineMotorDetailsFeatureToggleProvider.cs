/*
 * Reads the motor-details feature flag once from app configuration at construction, so later
 * changes to that configuration are not reflected.
 */
using Bellalin.Mobile.ViewModels.DisplayData.Products.Insurance;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.ViewModels.DisplayData.Products.Insurance
{
	public class BellalinOnlineMotorDetailsFeatureToggleProvider : IBellalinOnlineMotorDetailsFeatureToggleProvider
	{
		public bool BellalinOnlineMotorDetailsEnabled { get; }

		public BellalinOnlineMotorDetailsFeatureToggleProvider(AppConfiguration appConfiguration)
		{
			BellalinOnlineMotorDetailsEnabled = appConfiguration.FeatureToggles.BellalinOnlineMotorDetailsEnabled;
		}
	}
}
