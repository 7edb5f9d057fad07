using System.Collections.Generic;
using Bellalin.Mobile.Models.Apps;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// The "update required" notice (registered as "AppUpdateRequiredOperation"): section 0 why
    /// this version cannot go on, section 1 update now (the model's command opens the store).
    /// </summary>
    public class AppUpdateRequiredOperation : ElementFormOperation<AppUpdateRequiredOperationModel>
    {
        public const string RegistrationName = "AppUpdateRequiredOperation";

        public override IList<ElementSectionViewModel> CreateElementSections(AppUpdateRequiredOperationModel model) => new List<ElementSectionViewModel>
        {
            Section("AppUpdateRequired", new ElementTextViewModel(AccountOperationStrings.UpdateRequiredHeading, ElementTextStyle.Heading1),
                new ElementTextViewModel(AccountOperationStrings.UpdateRequiredBody, ElementTextStyle.Body)),
            Section("AppUpdateRequiredActions", Button(AccountOperationStrings.UpdateNow, () => model.UpdateNowCommand.ExecuteAsync()))
        };
    }
}
