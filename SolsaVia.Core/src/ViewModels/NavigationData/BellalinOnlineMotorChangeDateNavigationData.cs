/*
 * Carries a secure policy number and a change-date type as settable properties for passing between
 * views.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.ViewModels.NavigationData
{
	[ExcludeFromCodeCoverage]
	public sealed class BellalinOnlineMotorChangeDateNavigationData
	{
		public string SecurePolicyNumber { get; set; }
		public BellalinOnlineMotorChangeDateTypeEnum BellalinOnlineMotorChangeDateType { get; set; }
	}
}
