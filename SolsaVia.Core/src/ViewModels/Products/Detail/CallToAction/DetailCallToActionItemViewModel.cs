/*
 * A concrete call-to-action row view model that only gives the base class settable storage for its
 * title, image, tap command and accessibility identifiers. It holds no logic and is marked to be
 * left out of code coverage.
 */
using System.Diagnostics.CodeAnalysis;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;

namespace SolsaVia.Core.ViewModels.Products.Detail.CallToAction
{
    [ExcludeFromCodeCoverage]
    public class DetailCallToActionItemViewModel : BaseDetailsCallToActionItemViewModel
    {
        public override string Title { get; set; }
        public override string Image { get; set; }
        public override IAsyncCommand CallToActionClickedCommand { get; set; }
        public override DetailsCallToActionItemAccessibilityIdentifiers AccessibilityIdentifiers { get; set; }
    }
}
