/*
 * Carries a policy number and a vehicle registration as settable strings for navigation.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.ViewModels.NavigationData
{
	[ExcludeFromCodeCoverage]
	public sealed class VehicleNavigationData
	{
		public string PolicyNumber { get; set; }
		public string VehicleRegistration { get; set; }
	}
}
