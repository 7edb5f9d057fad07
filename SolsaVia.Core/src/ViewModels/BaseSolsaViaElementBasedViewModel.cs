/*
 * Base for element-based view models, supplying a main-thread component through property injection
 * marked with InjectInto.
 */
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Components.Threading;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;

namespace SolsaVia.Core.ViewModels
{
    public abstract class BaseSolsaViaElementBasedViewModel : ElementBasedViewModel
    {
        [InjectInto]
        public IMainThreadComponent MainThreadComponent { get; set; }
    }
}
