// Namespaces that files of this part import but whose types are not in this program (and are not
// used by it). An import of a namespace that does not exist does not compile; declaring each one
// here keeps the files as they are. A namespace leaves this list once a type of its own is written.
namespace SolsaVia.Core.Components.LoadingDialog { }
namespace SolsaVia.Core.Motor.ViewModels.NewBusiness.QuoteTile { }
namespace SolsaVia.Core.ViewModels.HelpAndInformation { }
namespace SolsaVia.Core.ViewModels.Motor.NewBusiness.QuoteTile { }
namespace SolsaVia.Core.ViewModels.NewBusiness.Actions { }
namespace SolsaVia.Core.ViewModels.PensionViewModels { }
namespace SolsaVia.Droid.CustomViews { }
namespace SolsaVia.Droid.Views.Components.Mvx { }
namespace SolsaVia.Droid.Views.HelpAndInformation { }
namespace Bellalin.Mobile.Presentation.Droid.Helpers { }
namespace Bellalin.Mobile.Presentation.Droid.Home { }
namespace Bellalin.Mobile.Presentation.Droid.CommunicationCenter { }
namespace Bellalin.Mobile.Presentation.Resources.Accessibility { }
namespace Bellalin.Mobile.Presentation.Details.Header { }
namespace Bellalin.Mobile.Presentation.Button { }
namespace Bellalin.Mobile.ViewModels.Messaging { }
namespace Bellalin.Mobile.ViewModels.Support.FAQPages { }
namespace Bellalin.Mobile.Application.Support.Behaviors { }
namespace Bellalin.Mobile.Application.Support.Collections { }
namespace Bellalin.Mobile.Application.Support.MvxClasses.BindingContext { }
namespace Bellalin.Mobile.Application.Support.Container { }
namespace Bellalin.Mobile.Views.Droid.Extensions { }
namespace Bellalin.Mobile.Presentation.Extensions { }
