/*
 * Wraps a single activation response result so it can be passed as navigation data.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.ViewModels.NavigationData
{
	[ExcludeFromCodeCoverage]
	public sealed class MyDriveActivationResultNavigationData
	{
		public SolsaVia.Core.ViewModels.MyDrive.Activation.MyDriveActivationResponseResult ResponseResult { get; set; }
	}
}
